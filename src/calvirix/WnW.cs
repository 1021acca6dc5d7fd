using System;
using System.Runtime;
using System.Net.Sockets;
using ibc16FNu;
using ibckx4V;
using calvirix;

namespace calvirix 
{
/// <summary>
/// Wraps one text value; the constructor stores it through k().
/// </summary>
internal sealed class WnW : System.ICloneable
   {
    
    /// <summary>
    /// The shallow copy shares the inner BitPad with the source.
    /// </summary>
    public object Clone()
       {
        return MemberwiseClone();
       }
    
    private BitPad text = new BitPad();
    
    public WnW() {}
    
    public WnW(string value)
       {
        k(value);
       }
    
    public string u()
       {
        return this.text.o();
       }
    
    public void k(string value)
       {           
        text.k(value);
       }    
   }
}
