// Stand-in for the payment SDK: billing is not rebuilt, so every pay request is answered unpaid.
using System;

public class SDKUnityProtocolKeys {
	public const string APP_NAME = "app_name";
	public const string PRODUCT_ID = "product_id";
}

public class SDKUnityCore {
	public static void pay (string json) {
		Console.WriteLine ("pay " + json + ": unpaid");
	}
}
