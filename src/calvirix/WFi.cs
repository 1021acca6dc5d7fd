namespace calvirix
{
    /// <summary>
    /// TSYS merchant settings (public wrapper TSYSMerchant). Wnm reads them through the getters;
    /// each setter of the same name stores a value and refuses one longer than its field with 501.
    /// </summary>
    internal sealed class WFi : System.ICloneable
    {
        private string bankId = "";
        private string categoryCode = "";
        private string city = "";
        private string countryCode = "840";
        private string currencyCode = "840";
        private string language = "00";
        private string name = "";
        private string number = "";
        private string servicePhone = "";
        private string state = "";
        private string storeNumber = "";
        private string terminalNumber = "";
        private string timeZone = "705";
        private string zip = "";

        public WFi()
        {
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        private static string S(string value, int max, string name)
        {
            if (value == null)
                value = "";
            if (value.Length > max)
                throw new ru(501, "Value too long for " + name + " (" + max + " characters at most).");
            return value;
        }

        // BankId (BIN), 6 digits.
        public string n()
        {
            return bankId;
        }
        public void n(string value)
        {
            bankId = S(value, 6, "BankId");
        }
        // CategoryCode (MCC), 4.
        public string F()
        {
            return categoryCode;
        }
        public void F(string value)
        {
            categoryCode = S(value, 4, "CategoryCode");
        }
        // City, 13.
        public string E()
        {
            return city;
        }
        public void E(string value)
        {
            city = S(value, 13, "City");
        }
        // CountryCode, 3.
        public string u()
        {
            return countryCode;
        }
        public void u(string value)
        {
            countryCode = S(value, 3, "CountryCode");
        }
        // CurrencyCode, 3.
        public string L()
        {
            return currencyCode;
        }
        public void L(string value)
        {
            currencyCode = S(value, 3, "CurrencyCode");
        }
        // Language, 2.
        public string C()
        {
            return language;
        }
        public void C(string value)
        {
            language = S(value, 2, "Language");
        }
        // Name, 25.
        public string h()
        {
            return name;
        }
        public void h(string value)
        {
            name = S(value, 25, "Name");
        }
        // Number, 12.
        public string s()
        {
            return number;
        }
        public void s(string value)
        {
            number = S(value, 12, "Number");
        }
        // ServicePhone, 13.
        public string i()
        {
            return servicePhone;
        }
        public void i(string value)
        {
            servicePhone = S(value, 13, "ServicePhone");
        }
        // State, 2.
        public string J()
        {
            return state;
        }
        public void J(string value)
        {
            state = S(value, 2, "State");
        }
        // StoreNumber, 4.
        public string Z()
        {
            return storeNumber;
        }
        public void Z(string value)
        {
            storeNumber = S(value, 4, "StoreNumber");
        }
        // TerminalNumber, 4.
        public string WG()
        {
            return terminalNumber;
        }
        public void WG(string value)
        {
            terminalNumber = S(value, 4, "TerminalNumber");
        }
        // TimeZone, 3.
        public string WW()
        {
            return timeZone;
        }
        public void WW(string value)
        {
            timeZone = S(value, 3, "TimeZone");
        }
        // Zip, 9.
        public string Wy()
        {
            return zip;
        }
        public void Wy(string value)
        {
            zip = S(value, 9, "Zip");
        }
    }
}
