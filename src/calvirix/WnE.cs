/*
 * Holds three strings and an integer. They are set only by the four-argument constructor, and each
 * has one getter. Clone makes a member-wise copy, so the copy refers to the same string instances.
 */
using System;
using System.Runtime;
using System.Net.Sockets;
using ibc16FNu;
using ibckx4V;
using calvirix;

namespace calvirix 
{
internal sealed class WnE : System.ICloneable
   {
    private string firstText;
    private string secondText;
    private string thirdText;
    private int number = 0;
    
    /// <summary>
    /// The parameterless constructor leaves all three texts null and the number at zero.
    /// </summary>
    public WnE() {}
    
    public WnE(string first, string second, string third, int value)
       {
        firstText= first;
        secondText = second;
        thirdText = third;
        number = value;
       }
    
    public object Clone()
       {
        return MemberwiseClone();
       }

    public string F()
       {
        return firstText;
       }
    
    public string C()
       {
        return secondText;
       }
    
    public string h()
       {
        return thirdText;
       }
    
    public int L()
       {
        return number;
       }
   }
}
