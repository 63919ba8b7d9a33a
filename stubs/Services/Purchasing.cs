// Stand-in for Unity IAP: products and the codeless IAPButton; FakeStore answers every purchase unpaid unless a test approved the next one.
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Purchasing {
    public class ProductDefinition {
        public string id { get; }
        internal ProductDefinition(string id) { this.id = id; }
    }

    public class Product {
        public ProductDefinition definition { get; }
        internal Product(ProductDefinition definition) { this.definition = definition; }
    }

    public enum PurchaseFailureReason { PaymentDeclined }

    public class IAPButton : MonoBehaviour {
        public class OnPurchaseCompletedEvent : UnityEvent<Product> { }
        public class OnPurchaseFailedEvent : UnityEvent<Product, PurchaseFailureReason> { }

        public string productId;
        public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();
        public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

        void Start() {
            var button = GetComponent<Button>();
            if (button) button.onClick.AddListener(PurchaseProduct);
        }

        public void PurchaseProduct() {
            var product = new Product(new ProductDefinition(productId));
            if (FakeStore.TakeApproval()) onPurchaseComplete.Invoke(product);
            else onPurchaseFailed.Invoke(product, PurchaseFailureReason.PaymentDeclined);
        }
    }

    // The store behind IAPButton: nothing is ever paid unless a test's own call approves the next purchase.
    public static class FakeStore {
        static bool approveNext;

        public static void ApproveNextPurchase() { approveNext = true; }

        internal static bool TakeApproval() {
            bool approved = approveNext;
            approveNext = false;
            return approved;
        }
    }
}
