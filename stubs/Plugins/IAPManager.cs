// Stand-in for the IAPManager billing plug-in: there is no store here, so every purchase answers unpaid,
// restoring finds nothing, and nothing is ever granted.
using UnityEngine;

public class IAPManager : MonoBehaviour
{
	public static IAPManager instance;
	public string[] nonConsumableProduct;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else Destroy(gameObject);
	}

	public void BuyThisProduct(string productId) { Debug.Log("IAPManager: " + productId + " not paid; nothing granted"); }

	public void RestorePurchases() { Debug.Log("IAPManager: nothing to restore"); }
}
