// One charge through the Ptechcharge component, the way a caller would run it:
//   IxraRa.SyneLio.Example.exe <server URL> [runtime key]
// Without a runtime key (or with one that can't be verified) the component refuses, and this prints its error.
using System;
using IxraRa.SyneLio;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: IxraRa.SyneLio.Example.exe <server URL> [runtime key]");
                return 2;
            }
            var charge = new Ptechcharge();
            if (args.Length > 1) charge.RuntimeLicense = args[1];
            charge.Server = args[0];
            charge.MerchantNumber = "700000001234";
            charge.TerminalNumber = "001";
            charge.ClientNumber = "0002";
            charge.UserId = "user";
            charge.Password = "secret";
            charge.Card = new CCCard("4111111111111111", 12, 2030);
            charge.TransactionAmount = "10.00";
            charge.InvoiceNumber = "123";
            try
            {
                charge.Sale();
            }
            catch (SyneLioPtechchargeException e)
            {
                Console.WriteLine("Error " + e.Code + ": " + e.Message);
                return 1;
            }
            catch (Exception e)
            {
                // The licence check runs before the component's own error handling.
                Console.WriteLine("Error: " + e.Message);
                return 1;
            }
            Console.WriteLine("Action code:   " + charge.Response.ActionCode);
            Console.WriteLine("Text:          " + charge.Response.Text);
            Console.WriteLine("Approval code: " + charge.Response.ApprovalCode);
            return 0;
        }
    }
}
