/*
 * Extends WyP with three texts, two counts and an error code. WnF.o fills them through the
 * protected internal setters d, w, u, T, M and Q, and callers read them through B, R, k, n and F.
 */
using System.Runtime;
using System.Net.Sockets;
using ibc16FNu;
using ibckx4V;
using calvirix;

namespace calvirix 
{
internal sealed class WnK : WyP
   {
    private string textValue1;
    private string textValue2;
    private string textValue3;
    private string errorCode;
    
    private int countValue1 = 0;
    private int countValue2 = 0;
    
    public WnK() {}
    
    /// <summary>
    /// Clone overrides the base method, so a copy made through a WyP reference is still a WnK; the
    /// copy is shallow.
    /// </summary>
    public override object Clone()
       {
        return MemberwiseClone();
       }
    
    public string B()
       {
        return this.textValue1;
       }
    
    public string R()
       {
        return textValue2;
       }
    
    public string k()
       {
        return textValue3;
       }
    
    public int n()
       {
        return countValue1;
       }
    
    public int F()
       {
        return countValue2;
       }
    
    protected internal void d(string value)
       {
        this.textValue1 = value;
       }
    
    protected internal void w(string value)
       {
        textValue2 = value;
       }
    
    protected internal void u(string value)
       {
        textValue3 = value;
       }
    
    protected internal void T(int value)
       {
        countValue1 = value;
       }
    
    protected internal void M(int value)
       {
        countValue2 = value;
       }
    
    protected internal void Q(string value)
       {
        errorCode = value;
       }
   }
}
