using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// The premium-gem balance: bought, free and their total.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class PaymentBalanceGem : IStructure
    {
        public int chargeGem;
        public int freeGem;
        public int totalGem;
    } //class PaymentBalanceGem
} //namespace Magic
