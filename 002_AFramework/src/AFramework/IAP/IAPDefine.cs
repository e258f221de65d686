/*
 * Enumerations naming the billing system and the kind of product.
 */
namespace AFramework.IAP
{
    public enum eBillingSystem { Invalid = -1, SimpleIAPSystem = 0, SDKBOXIAP = 1 };
    public enum eProductType { Consumable = 0, NonConsumable, Subscription }
}
