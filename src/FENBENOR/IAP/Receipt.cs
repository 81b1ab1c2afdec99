using System;

namespace FENBENOR.IAP
{
	// Message structure of Unity IAP receipt:
	/*
	{ 
		"Store":"GooglePlay", 
		"TransactionID":"GPA.XXXX-YYYY-ZZZZ-WWWWW", 
		"Payload": "..."
	}
	*/
	[Serializable]
	public struct Receipt
	{
		/// <summary>
		/// Field names must stay equal to the JSON keys shown above, because serialization matches
		/// them by name.
		/// </summary>
		public string Store;
		public string TransactionID;
		public string Payload;
	}

	// Message structure of Google Play purchase result:
	/*
	{	
		"json": "...",
		"signature": "..."
	}
	*/
	[Serializable]
	public struct ReceiptAndroid
	{
		/// <summary>
		/// json holds the purchase data as a string in the layout of ReceiptAndroidJSON below.
		/// </summary>
		public string json;
		public string signature;
	}

	// Message structure of Google Play purchase result, JSON part:
	/*
	{
		"orderId": "GPA.XXXX-YYYY-ZZZZ-WWWWW"
		"packageName": "...",
		"productId": "...",
		"purchaseTime": <integer>,
		"purchaseState": <integer>,
		"purchaseToken": "..."
	}
	*/
	[Serializable]
	public struct ReceiptAndroidJSON
	{
		public string orderId;
		public string packageName;
		public string productId;
		public int purchaseTime;
		public int purchaseState;
		public string purchaseToken;
	}

	// Message structure of Google Play validation response:
	/*
	{
		"receipt": "XXXX-YYYY-ZZZZ-WWWWW",
		"signature": "...",
		"responseCode": <integer>
	}
	*/
	[Serializable]
	public struct ReceiptAndroidMessage
	{
		public string receipt;
		public string signature;
		public int responseCode;
	}
}
