/*
 * Turns the decoded reply's products array into Product objects, each wrapping one entry and
 * reading its product_id.
 */
using System.Collections;

namespace QuaviNex
{
	/// <summary>
	/// Products on sale, as answered by queryProductList.
	/// </summary>
	public class ProductList : PluginObjectBase
	{
		// json keys
		private const string KEY_PRODUCTS = "products";

		private Product[] mProducts;

		public ProductList(string json) : base(json)
		{
			ArrayList ps = mJsonData[KEY_PRODUCTS] as ArrayList;
			// A Hashtable gives null for a missing key, and as gives null for a non-array value;
			// either way the array is empty and getProductCount returns 0.
			mProducts = new Product[ps == null ? 0 : ps.Count];
			for (int i = 0; i < mProducts.Length; ++i)
			{
				mProducts[i] = new Product(ps[i] as Hashtable);
			}
		}

		public int getProductCount()
		{
			return mProducts.Length;
		}

		public Product getProduct(int index)
		{
			// index is not checked; an out-of-range value throws IndexOutOfRangeException.
			return mProducts[index];
		}
	}


	public class Product : PluginObjectBase
	{
		// json keys
		private const string KEY_PRODUCT_ID = "product_id";

		public Product()
		{
		}

		public Product(Hashtable jsonData) : base(jsonData)
		{
		}

		public string getProductId()
		{
			return optString(KEY_PRODUCT_ID);
		}
	}
}
