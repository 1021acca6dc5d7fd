/*
 * Holds five strings in BitPads and two ints, each with a getter and a setter, and copies itself
 * through Clone. The constructor runs s, which calls N() on each pad and sets both ints to 0. The
 * int setters always return 0, and the string setters return the pad's k result.
 */
namespace calvirix
{
  internal class Wni : System.ICloneable
  {
    private BitPad text1 = new BitPad();

    private BitPad text2 = new BitPad();

    private BitPad text3 = new BitPad();

    private BitPad text4 = new BitPad();

    private BitPad text5 = new BitPad();

    private int number1;

    private int number2;

    public Wni() : base()
    {
      this.s();
    }

    public string n()
    {
      return text1.o();
    }

    public string o()
    {
      return text2.o();
    }

    public string E()
    {
      return text3.o();
    }

    public string A()
    {
      return text4.o();
    }

    public string d()
    {
      return text5.o();
    }

    public int h()
    {
      return number1;
    }

    public int g()
    {
      return number2;
    }

    public int n(string b)
    {
      return text1.k(b);
    }

    public int F(string b)
    {
      return text2.k(b);
    }

    public int E(string b)
    {
      return text3.k(b);
    }

    public int u(string b)
    {
      return text4.k(b);
    }

    public int L(string b)
    {
      return text5.k(b);
    }

    public int C(int b)
    {
      number1 = b;
      return 0;
    }

    /// <summary>
    /// h(int) writes number2, while h() reads number1; number2 is read through g(), and number1 is
    /// written through C(int).
    /// </summary>
    public int h(int b)
    {
      number2 = b;
      return 0;
    }

    public int s()
    {
      text1.N();
      text3.N();
      text4.N();
      text5.N();
      text2.N();
      number2 = 0;
      number1 = 0;
      return 0;
    }

    /// <summary>
    /// The clone gets BitPad fields of its own, so a setter on either copy leaves the other as it
    /// was.
    /// </summary>
    public virtual object Clone()
    {
      return BitPad.OwnFields(this, MemberwiseClone());
    }
  }
}
