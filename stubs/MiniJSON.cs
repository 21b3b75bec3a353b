// Stand-in for MiniJSON: hands serializing on to System.Text.Json.
namespace MiniJSON {
	public class Json {
		public static string Serialize (object obj) {
			return System.Text.Json.JsonSerializer.Serialize (obj);
		}
	}
}
