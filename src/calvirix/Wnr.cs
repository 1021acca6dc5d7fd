using System;
using System.Runtime;
using System.Net.Sockets;
using ibc16FNu;
using ibckx4V;
using calvirix;

namespace calvirix 
{
/// <summary>
/// Holds two values plus a text field; p() zeroes both numbers and clears the text, and the
/// constructor calls it so a new instance starts empty.
/// </summary>
internal sealed class Wnr : System.ICloneable
   {
    
    internal int dsy;
    internal long dsz;
    public BitPad dta = new BitPad();
    
    internal Wnr()
       {
        p();
       }
    
    internal int p()
       {
        dsy = 0;
        dsz = 0;
        dta.N();
        return 0;
       }
    
    public string w()
       {
        return dta.o();
       }
    
    public int F(string value)
       {
        return dta.k(value);
       }
    
    public int o()
       {
        return dsy;
       }
    
    public int C(int value)
       {
        int result = 0;
        dsy = value;
        return result;
       }
    
    public long n()
       {
        return dsz;
       }
    
    public int h(long value)
       {
        int result = 0;
        dsz = value;
        return result;
       }
    
    /// <summary>
    /// A clone gets a dta text object of its own, holding the same text as its source.
    /// </summary>
    public object Clone()
      {
       return (Wnr) BitPad.OwnFields(this, MemberwiseClone());
      }
   }
}
