/*
 * Public operations of the record: each runs RTKCheck, hands the work to obj and rethrows its ru
 * as SyneLioFdmsdetailrecordException, except for the Config keys that are answered locally before
 * the check.
 */
using System;
using calvirix;

namespace IxraRa.SyneLio {
  public partial class Fdmsdetailrecord : calvirix.WKr  {

    public string Config(string configurationString) {
      // These four exact, case-sensitive keys return before RTKCheck, so they answer even when the
      // licence check has not yet run.
      if (configurationString == "NodeID") return tW.n();
      if (configurationString == "BuildInfo") { return "16.0.8479"; }
      if (configurationString == "MajorVersion") { return "16"; }
      if (configurationString == "LicenseInfo") { return nt.F(12, typeof(Fdmsdetailrecord), rtk, ""); }
      // An empty TrimStart array strips leading whitespace, and a case-insensitive
      // UseFIPSCompliantAPI=... setting passes rtk to nt.U, then still goes on to obj.j.
      if (configurationString != null && configurationString.TrimStart(new char[] {}).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
        nt.U(rtk);
      }
      RTKCheck();
      try {
        return obj.j(configurationString);
      } catch (calvirix.ru e) {
        throw new SyneLioFdmsdetailrecordException(e);
      }
    }

    public string GetDetailAggregate() {
      RTKCheck();
      try {
        return obj.B();
      } catch (calvirix.ru e) {
        throw new SyneLioFdmsdetailrecordException(e);
      }
    }

    public void ParseAggregate(string aggregate) {
      RTKCheck();
      try {
        obj.L(aggregate);
      } catch (calvirix.ru e) {
        throw new SyneLioFdmsdetailrecordException(e);
      }
    }

    public void Reset() {
      RTKCheck();
      try {
        obj.V();
      } catch (calvirix.ru e) {
        throw new SyneLioFdmsdetailrecordException(e);
      }
    }
  }
}
