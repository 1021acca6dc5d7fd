/*
 * Holds three strings given to the constructor, returned by u, F and h in that order. The fields
 * are internal, so code in the same assembly can also change them directly.
 */
using System;
using System.Runtime;
using System.Net.Sockets;
using ibc16FNu;
using ibckx4V;
using calvirix;

namespace calvirix 
{
internal sealed class WnG : System.ICloneable
   {
    
    internal string K;
    internal string c;
    internal string g;
    
    public WnG() {}
    
    public WnG(string first, string second, string third)
       {
        K = first;
        c = second;
        g = third;
       }
    
    public object Clone()
       {
        return MemberwiseClone();
       }
       
    public string u()
       {
        return K;
       }
    
    public string F()
       {
        return c;
       }
    
    public string h()
       {
        return g;
       }
   }
}
