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
    /// The copy gets an inner BitPad of its own, holding the source's text.
    /// </summary>
    public object Clone()
       {
        return BitPad.OwnFields(this, MemberwiseClone());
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
