// Stand-in for the Soomla store SDK (in-app billing): a plain stand-in, not the real SDK.
// Initialize keeps the store assets (SoomlaStore.Assets). BuyMarketItem answers unpaid by
// raising OnMarketPurchaseCancelled, unless a test has called ApproveNextPurchaseForTest:
// then that one purchase goes through and raises OnMarketPurchase. No game code calls it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
    }

    public abstract class VirtualItem
    {
        protected VirtualItem(string name, string description, string itemId)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public string ItemId { get; private set; }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public abstract class PurchaseType { }

    // Bought in the platform's store, for real money.
    public class PurchaseWithMarket : PurchaseType
    {
        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }

        public string ProductId { get; private set; }
        public double Price { get; private set; }
    }

    // Bought with an amount of another virtual item (a currency).
    public class PurchaseWithVirtualItem : PurchaseType
    {
        public PurchaseWithVirtualItem(string targetItemId, int amount)
        {
            TargetItemId = targetItemId;
            Amount = amount;
        }

        public string TargetItemId { get; private set; }
        public int Amount { get; private set; }
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }

        public PurchaseType PurchaseType { get; private set; }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount,
            string currencyItemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
        {
            CurrencyAmount = currencyAmount;
            CurrencyItemId = currencyItemId;
        }

        public int CurrencyAmount { get; private set; }
        public string CurrencyItemId { get; private set; }
    }

    public class VirtualCategory
    {
        public VirtualCategory(string name, List<string> goodItemIds)
        {
            Name = name;
            GoodItemIds = goodItemIds;
        }

        public string Name { get; private set; }
        public List<string> GoodItemIds { get; private set; }
    }

    public static class StoreEvents
    {
        public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
        public static event Action<bool> OnRestoreTransactionsFinished; // never raised here: nothing restores

        internal static void MarketPurchase(PurchasableVirtualItem item, string payload, Dictionary<string, string> extra)
        {
            if (OnMarketPurchase != null) OnMarketPurchase(item, payload, extra);
        }

        internal static void MarketPurchaseCancelled(PurchasableVirtualItem item)
        {
            if (OnMarketPurchaseCancelled != null) OnMarketPurchaseCancelled(item);
        }
    }

    public static class SoomlaStore
    {
        static bool approveNext;
        static int orders;

        // The assets given to Initialize (null before it).
        public static IStoreAssets Assets { get; private set; }

        public static void Initialize(IStoreAssets storeAssets)
        {
            Assets = storeAssets;
        }

        public static void StartIabServiceInBg()
        {
        }

        // For tests only: the next purchase of a known product goes through.
        public static void ApproveNextPurchaseForTest()
        {
            approveNext = true;
        }

        // Raises OnMarketPurchase if a test approved it, else OnMarketPurchaseCancelled. The item is
        // the pack or good whose market product id is productId (null if the assets have none).
        public static void BuyMarketItem(string productId, string payload)
        {
            PurchasableVirtualItem item = Assets == null ? null
                : Assets.GetCurrencyPacks().Cast<PurchasableVirtualItem>().Concat(Assets.GetGoods())
                    .FirstOrDefault(i => i.PurchaseType is PurchaseWithMarket && ((PurchaseWithMarket)i.PurchaseType).ProductId == productId);
            if (approveNext && item != null)
            {
                approveNext = false;
                orders++;
                var extra = new Dictionary<string, string>
                {
                    { "orderId", "test-order-" + orders },
                    { "purchaseToken", "test-token-" + orders },
                    { "signature", "test-signature-" + orders },
                };
                StoreEvents.MarketPurchase(item, payload, extra);
            }
            else
            {
                Console.WriteLine("Billing: " + productId + " not paid");
                StoreEvents.MarketPurchaseCancelled(item);
            }
        }
    }
}
