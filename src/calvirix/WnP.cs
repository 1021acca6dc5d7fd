/*
 * Extends WnL with four amount texts, each held in its own BitPad. Wnb.x fills them through n, o,
 * E and A from the values a reply sets, and F, C, h and L read them back. The constructor calls
 * the parameterless n so a new object starts with the pads cleared.
 */
using System.Runtime;
using System.Net.Sockets;
using ibc16FNu;
using ibckx4V;
using calvirix;

namespace calvirix 
{
internal sealed class WnP : WnL
   {
    private BitPad account96Amount01 = new BitPad();
    private BitPad account96Amount02 = new BitPad();
    private BitPad account98Amount01 = new BitPad();
    private BitPad account98Amount02 = new BitPad();
    
    public WnP()
       {this.n();}
    
    public string F()
       {
        return account96Amount01.o();
       }
    
    public string C()
       {
        return account96Amount02.o();
       }
    
    public string h()
       {
        return account98Amount01.o();
       }
    
    public string L()
       {
        return account98Amount02.o();
       }
    
    protected internal int n(string value)
       {
        return account96Amount01.k(value);
       }
    
    protected internal int o(string value)
       {
        return account96Amount02.k(value);
       }
    
    protected internal int E(string value)
       {
        return account98Amount01.k(value);
       }
    
    protected internal int A(string value)
       {
        return account98Amount02.k(value);
       }
        
    /// <summary>
    /// Clears only this class's four pads and then hands the rest to base.ww, whose result is
    /// returned.
    /// </summary>
    public int n()
       {
        account96Amount01.N();
        account96Amount02.N();
        account98Amount01.N();
        account98Amount02.N();
        return base.ww();
       }
   }
}
