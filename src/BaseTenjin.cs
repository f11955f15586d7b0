/*
 * Abstract MonoBehaviour that stores an API key and declares the connect, init, event and
 * purchase-transaction calls a subclass must implement; ApiKey only reads or writes the protected
 * field.
 */
using UnityEngine;

public abstract class BaseTenjin : MonoBehaviour
{
	protected string apiKey;

	public string ApiKey
	{
		get
		{
			return this.apiKey;
		}
		set
		{
			this.apiKey = value;
		}
	}

	public abstract void Connect();

	public abstract void Connect(string deferredDeeplink);

	public abstract void Init(string apiKey);

	public abstract void SendEvent(string eventName);

	public abstract void SendEvent(string eventName, string eventValue);

	public abstract void Transaction(string productId, string currencyCode, int quantity, double unitPrice, string transactionId, string receipt, string signature);
}
