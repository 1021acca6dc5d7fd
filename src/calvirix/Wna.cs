/*
 * Holds three strings and three integers, filled only by the six-argument constructor. Its
 * parameters run text, number, text, text, number, number, not in field order. The getters n, o,
 * E, A, d and h return the values in that argument order, and Clone makes a shallow member-wise
 * copy.
 */
using System;
using System.Runtime;
using System.Net.Sockets;
using ibc16FNu;
using ibckx4V;
using calvirix;

namespace calvirix 
{
internal sealed class Wna : System.ICloneable
   {
    private string firstText;
    private string secondText;
    private string thirdText;
    private int firstNumber;
    private int secondNumber;
    private int thirdNumber;
    
    /// <summary>
    /// The parameterless constructor leaves the texts null and the numbers zero.
    /// </summary>
    public Wna() {}
    
    public Wna(string text1, int number1, string text2, string text3, int number2, int number3)
       {
        firstText = text1;
        firstNumber = number1;
        secondText = text2;
        thirdText = text3;
        secondNumber = number2;
        thirdNumber = number3;
       }
    
    public object Clone()
       {
        return MemberwiseClone();
       }
    
    public string n()
       {
        return firstText;
       }
    
    public int o()
       {
        return firstNumber;
       }
    
    public string E()
       {
        return secondText;
       }
    
    public string A()
       {
        return thirdText;
       }
    
    public int d()
       {
        return secondNumber;
       }
    
    public int h()
       {
        return thirdNumber;
       }
   }
}
