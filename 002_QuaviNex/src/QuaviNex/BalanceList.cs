/*
 * Parses a paged balance response into a BalanceList holding paging fields and an array of
 * FixedTermBalance entries, each with paid and free amounts and their expiry dates. Each entry is
 * re-encoded from the decoded list and parsed again by its own constructor. The list's total is
 * summed from the entries' totals rather than read from the JSON. Numeric fields are kept as
 * strings and converted by the base class on each getter call.
 */
using System.Collections;
using GGLVendor;

namespace QuaviNex
{
    /// <summary>
    /// Top up Balnce Info, determined by expire_date.
    /// </summary>
    public class BalanceList : PluginObjectBase {
        // json keys
        private const string KEY_TOTAL_BALANCES = "totalBalance";
        private const string KEY_HAS_MORE = "has_next";
        private const string KEY_OFFSET = "offset";
        private const string KEY_LIMIT = "limit";
        private const string KEY_BALANCES = "balances";

        private string mTotalBalance;
        private bool mHasMore;
        private string mOffset;
        private string mLimit;
        private FixedTermBalance[] mBalances;

        public BalanceList()
        {
        }

        /// <summary>
        /// Example: entries with amount_charge "100", amount_free "20" and amount_charge "50",
        /// amount_free "0" give totals 120 and 50, so mTotalBalance becomes "170"; with no balances
        /// array, mBalances stays null and the total is "0".
        /// </summary>
        public BalanceList(string json)
        {
            int totalBalance = 0;

            mJsonData = MiniJSON.JsonDecode(json) as Hashtable;
            mOffset = mJsonData[KEY_OFFSET] as string;
            mLimit = mJsonData[KEY_LIMIT] as string;
            // This unboxing cast throws when has_next is missing, whereas the string fields above
            // just become null.
            mHasMore = (bool)mJsonData[KEY_HAS_MORE];

            ArrayList bs = mJsonData[KEY_BALANCES] as ArrayList;
            if (bs == null) {
                mBalances = null;

            } else {
                mBalances = new FixedTermBalance[bs.Count];
                for (int i = 0; i < bs.Count; ++i)
                {
                    mBalances[i] = new FixedTermBalance(MiniJSON.JsonEncode(bs[i]));
                    totalBalance += mBalances[i].getTotal();
                }
            }
            mTotalBalance = totalBalance.ToString();
        }

        public int getTotalBalance()
        {
            return convertToInt(mTotalBalance);
        }

        public bool hasMore()
        {
            return mHasMore;
        }

        public int getOffset()
        {
            return convertToInt(mOffset);
        }

        public int getLimit()
        {
            return convertToInt(mLimit);
        }

        public FixedTermBalance[] getBalances()
        {
            return mBalances;
        }
    }


    public class FixedTermBalance : PluginObjectBase
    {
        // json data keys
        private const string KEY_CHARGE = "amount_charge";
        private const string KEY_FREE = "amount_free";
        private const string KEY_CHARGE_EXPIRATION = "expire_charge";
        private const string KEY_FREE_EXPIRATION = "expire_free";

        private string mCharge;
        private string mFree;
        private string mTotal;
        private string mChargeExpirationDate;
        private string mFreeExpirationDate;

        public FixedTermBalance()
        {
        }

        public FixedTermBalance(string json)
        {
            mJsonData = MiniJSON.JsonDecode(json) as Hashtable;
            mCharge = mJsonData[KEY_CHARGE] as string;
            mFree = mJsonData[KEY_FREE] as string;
            // The total is fixed at parse time from the two converted amounts, so getTotal returns
            // their sum and not a separate JSON field.
            mTotal = (convertToInt(mCharge) + convertToInt(mFree)).ToString();
            mChargeExpirationDate = mJsonData[KEY_CHARGE_EXPIRATION] as string;
            mFreeExpirationDate = mJsonData[KEY_FREE_EXPIRATION] as string;
        }

        public int getCharge()
        {
            return convertToInt(mCharge);
        }

        public int getFree()
        {
            return convertToInt(mFree);
        }

        public int getTotal()
        {
            return convertToInt(mTotal);
        }

        public string getChargeExpirationDate()
        {
            return mChargeExpirationDate;
        }

        public string getFreeExpirationDate()
        {
            return mFreeExpirationDate;
        }
    }

}
