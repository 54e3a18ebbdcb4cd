// Stand-in for the store's billing plug-in, not the plug-in itself: nothing is bought or paid.
// Every purchase is answered unpaid; only a test's own call may set paysForTest.
// The store's answers come on a later frame, through IABEventManager, never inside the call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BazaarPlugin
{
    public class BazaarPurchase
    {
        public string ProductId;
    }

    public class BazaarSkuInfo
    {
    }

    public static class BazaarIAB
    {
        public static bool paysForTest;
        internal static readonly HashSet<string> owned = new HashSet<string>();

        public static void init(string publicKey)
        {
            IABEventManager.AnswerInit();
        }

        public static void purchaseProduct(string productId)
        {
            IABEventManager.AnswerPurchase(productId);
        }

        public static void consumeProduct(string productId)
        {
            IABEventManager.AnswerConsume(productId);
        }
    }

    public class IABEventManager : MonoBehaviour
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<BazaarPurchase>, List<BazaarSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<List<BazaarSkuInfo>> querySkuDetailsSucceededEvent;
        public static event Action<string> querySkuDetailsFailedEvent;
        public static event Action<List<BazaarPurchase>> queryPurchasesSucceededEvent;
        public static event Action<string> queryPurchasesFailedEvent;
        public static event Action<BazaarPurchase> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;
        public static event Action<BazaarPurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        private static readonly List<KeyValuePair<int, Action>> answers = new List<KeyValuePair<int, Action>>();

        internal static void AnswerInit()
        {
            Later(() => billingSupportedEvent?.Invoke());
        }

        internal static void AnswerPurchase(string productId)
        {
            if (!BazaarIAB.paysForTest)
            {
                Later(() => purchaseFailedEvent?.Invoke("not paid"));
                return;
            }
            BazaarIAB.owned.Add(productId);
            Later(() => purchaseSucceededEvent?.Invoke(new BazaarPurchase { ProductId = productId }));
        }

        internal static void AnswerConsume(string productId)
        {
            if (BazaarIAB.owned.Remove(productId))
                Later(() => consumePurchaseSucceededEvent?.Invoke(new BazaarPurchase { ProductId = productId }));
            else
                Later(() => consumePurchaseFailedEvent?.Invoke("not owned"));
        }

        private static void Later(Action answer)
        {
            answers.Add(new KeyValuePair<int, Action>(Time.frameCount, answer));
        }

        void Update()
        {
            foreach (KeyValuePair<int, Action> answer in answers.FindAll(a => a.Key < Time.frameCount))
            {
                answers.Remove(answer);
                answer.Value();
            }
        }
    }
}
