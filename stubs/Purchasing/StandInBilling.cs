// Stand-in only (no Unity IAP counterpart): the test hook and the record of the stand-in store's billing.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class StandInBilling
    {
        private static readonly object gate = new object();
        private static bool approveNext;

        // Recorded state: the product id of every InitiatePurchase, in order.
        public static readonly List<string> InitiatedPurchases = new List<string>();

        // TEST ONLY. Only a test's own call may use this: no setting, environment variable, start option or
        // player option can. The next InitiatePurchase then succeeds once (listener.ProcessPurchase with that
        // product) and the approval is used up; every other purchase fails as unpaid.
        public static void ApproveNextPurchaseForTest()
        {
            lock (gate)
                approveNext = true;
        }

        internal static bool TakeApproval()
        {
            lock (gate)
            {
                bool approved = approveNext;
                approveNext = false;
                return approved;
            }
        }
    }
}
