// Stand-in for the Google Play billing plugin: billing is not rebuilt; init only says it was set up.
using System;

public class GoogleIAB {
	public static void init (string publicKey) {
		Console.WriteLine ("billing set up with key " + publicKey);
	}
}
