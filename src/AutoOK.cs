/*
 * Holds an id, name, balance and price as strings, set once by the constructor and read through
 * getters; nothing changes them afterwards.
 */
using System;

namespace CYVADOR
{
    class AutoOK
    {
        String strID = "";
        String strName = "";
        String strPrice = "";
        String strBalance = "";

        /// <summary>
        /// Arguments come as id, name, balance, price: balance third, price last.
        /// </summary>
        public AutoOK(string id, string name, string balance, string price)
        {
            strID = id;
            strName = name;
            strPrice = price;
            strBalance = balance;
        }

        public String getID()
        {
            return strID;
        }
        public String getName()
        {
            return strName;
        }
        public String getPrice()
        {
            return strPrice;
        }

        public String getBalance()
        {
            return strBalance;
        }


    }
}
