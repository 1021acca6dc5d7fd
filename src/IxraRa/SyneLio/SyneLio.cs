/*
 * Provides two static license checks built on calvirix.nt.W. CheckLicense runs W with id 0 and, if
 * anything throws, passes a notice with a letter code and node id to calvirix.nt.q; when that
 * returns calvirix.nP.idOk it starts a process on a URL built from the platform, code, node id and
 * entry. CheckCtrlLicense runs W for a given id and hands back its outputs, letting failures
 * propagate.
 */
using System; 

namespace IxraRa.SyneLio
{

[System.ComponentModel.Browsable(false)]
[System.Runtime.InteropServices.ComVisible(false)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public class SyneLio
{

[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720")]
public static void CheckLicense(string plat) {
  int ctlid = 0;
  string origEntry = null;
  try {
    // A null plat throws here and is handled by the catch below like any other failure; only the
    // exact string "nugetcore" sets nt.n to true.
    calvirix.nt.n = plat.Equals("nugetcore");
    calvirix.nt.W(0, null, ref ctlid, ref origEntry, false);
  }
  catch (Exception) {
    // ctlid keeps whatever W wrote before throwing, so 0 gives 'A' and 2 gives 'C'.
    char code = (char)('A' + ctlid);
    string emsg = "A valid license must be installed before using this product. Click OK below to visit our site and obtain trial keys. [Code {0}: NodeId: {1}]";
    if (calvirix.nt.q(string.Format(emsg, code, calvirix.tW.n()), "Fabrikam SDK 2016 .NET Edition", calvirix.nr.srTrialRunNotice) == calvirix.nP.idOk) {
      string url = "http://lic.fabrikam.example/lic/?prod=BCNBA";
      if (!String.IsNullOrEmpty(plat)) url += "&a=" + plat;
      url = url + "&code=" + code.ToString() +
        "&bld=8479&nodeid=" + calvirix.tW.n() +
        "&sno=" + origEntry;
      System.Diagnostics.Process.Start(url);
    }
  }
}

public static void CheckCtrlLicense(int ctlid, ref int verCode, ref string origEntry, ref string nodeId) {
  verCode = 0;
  origEntry = null;
  nodeId = calvirix.tW.n();
  calvirix.nt.W(ctlid, null, ref verCode, ref origEntry, false);
}

}

}
