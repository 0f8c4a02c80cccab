// Stand-ins for the app's Java side, reached only through AndroidJavaObject: the device's locale and the cross-promotion plug-in.
using System;

namespace java.util {
	public class Locale {
		//the device's language is this machine's LANG, e.g. fr_FR.UTF-8
		static string part(int index) {
			string[] parts = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('.')[0].Split('_');
			return index < parts.Length ? parts[index] : "";
		}

		public static Locale getDefault() { return new Locale(); }
		public string getLanguage() { return part(0); }
		public string getCountry() { return part(1); }
	}
}

namespace com.telbetor.adventurecube.promotion {
	//an ad service: only records that a promotion was asked for
	public class TelbetorPromo {
		public static bool asked;
		public void loadPromo() { asked = true; }
	}
}
