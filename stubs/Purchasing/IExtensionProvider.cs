// Stand-in for Unity IAP: hands out the store-specific extensions.
namespace UnityEngine.Purchasing
{
    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : class;
    }
}
