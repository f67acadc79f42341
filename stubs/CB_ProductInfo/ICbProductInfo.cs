// Stand-in for CB_ProductInfo.dll's ICbProductInfo (another library of the product, not in this
// repository): only the member CreateInstaller implements.
using System.Collections.Generic;

namespace CB_ProductInfo
{
    /// <summary>
    /// A program's product information, keyed by product id, one string array per product.
    /// </summary>
    public interface ICbProductInfo
    {
        IDictionary<string, string[]> ProductInfos(IDictionary<string, string[]> parameters);
    }
}
