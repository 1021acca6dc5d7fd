using System; 

using calvirix;


namespace IxraRa.SyneLio {
public partial class Ptechdebit : calvirix.Waq, calvirix.vi {
  /* Public methods */
  public string Config(string configurationString) {
    // These keys are answered locally and skip the key check and the inner object.
    if (configurationString == "NodeID") return calvirix.tW.n();
    if (configurationString == "BuildInfo") return "16.0.8479";
    if (configurationString == "MajorVersion") return "16";
    if (configurationString == "LicenseInfo") return calvirix.nt.F(50, typeof(Ptechdebit), rtk, "");
    // For example, "UseFIPSCompliantAPI=true" matches here; the setting is also applied globally
    // with the key before being forwarded.
    if (configurationString != null
        && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI",
            StringComparison.CurrentCultureIgnoreCase)
        && configurationString.IndexOf('=') > 0) {
      calvirix.nt.U(rtk);
    }
    RTKCheck();
    try {
      return obj.j(configurationString);
    } catch (calvirix.ru ex) {
      throw new SyneLioPtechdebitException(ex);
    }
  }

  /// <summary>
  ///   Sends a credit transaction.
  /// </summary>
  public void Credit() {
    RTKCheck();
    try {
      obj.RZ();
    } catch (calvirix.ru ex) {
      throw new SyneLioPtechdebitException(ex);
    }
  }

  /// <summary>
  ///   Interrupts the current action.
  /// </summary>
  /// <remarks>
  ///   Calling this method interrupts the component's current action, if one is in progress (for instance,
  ///   waiting for a transaction response).
  /// </remarks>
  public void Interrupt() {
    RTKCheck();
    try {
      obj.j();
    } catch (calvirix.ru ex) {
      throw new SyneLioPtechdebitException(ex);
    }
  }

  /// <summary>
  ///   This routine resets the component properties to their default values.
  /// </summary>
  public void Reset() {
    RTKCheck();
    try {
      obj.z();
    } catch (calvirix.ru ex) {
      throw new SyneLioPtechdebitException(ex);
    }
  }

  /// <summary>
  ///   Sends a sale transaction.
  /// </summary>
  public void Sale() {
    RTKCheck();
    try {
      obj.Rb();
    } catch (calvirix.ru ex) {
      throw new SyneLioPtechdebitException(ex);
    }
  }

}
}
