// Engine stand-in for the platform the game runs on: via.Application's operating system, packaged
// flag and start arguments, the renderer's display modes, SystemService's language and SkuService's variables. A setting of
// the stand-in names them, in environment variables:
//   STANDIN_PLATFORM  the operating system's description (e.g. "Windows 10", "PlayStation 4");
//                     unset, the host's
//   STANDIN_REGION    a region name: the stand-in plays a packaged build started with the argument
//                     "/App/Region:NAME"; unset, a build that is not packaged, with no arguments
//   STANDIN_SKU       the SKU's switches, "HASH=VALUE" each (the hash the game reads it by),
//                     separated by spaces or commas; unset, none (false, 0)
//   STANDIN_LANGUAGE  the system's language, a via.Language name; unset, the default (Japanese)
//   STANDIN_DISPLAY   the display modes, "WIDTHxHEIGHT RATE" each, separated by commas; unset, the
//                     one mode 1920x1080 at the frame loop's rate
using System;
using System.Globalization;
using System.Linq;

namespace StandIn
{
	static class Platform
	{
		static string Setting(string name) { return Environment.GetEnvironmentVariable(name); }

		static string[] Arguments()
		{
			return Setting("STANDIN_REGION") is string region && region != "" ? new[] { "/App/Region:" + region } : Array.Empty<string>();
		}

		static string[] DisplayModes()
		{
			string modes = Setting("STANDIN_DISPLAY");
			if (string.IsNullOrEmpty(modes))
				return new[] { "1920x1080 " + Math.Round(1 / Clock.Step).ToString(CultureInfo.InvariantCulture) };
			return modes.Split(',').Select(m => m.Trim()).Where(m => m != "").ToArray();
		}

		static string Sku(uint hash)
		{
			foreach (string pair in (Setting("STANDIN_SKU") ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				var kv = pair.Split('=');
				if (kv.Length == 2 && uint.TryParse(kv[0], out uint h) && h == hash)
					return kv[1];
			}
			return null;
		}

		internal static void Register()
		{
			const string app = "via.Application::";
			Dispatcher.On(app + "get_OperatingSystemDesc", (self, a) => Setting("STANDIN_PLATFORM") ?? System.Runtime.InteropServices.RuntimeInformation.OSDescription);
			Dispatcher.On(app + "get_Packaged", (self, a) => Arguments().Length > 0);
			Dispatcher.On(app + "getArgumentCount", (self, a) => (uint)Arguments().Length);
			Dispatcher.On(app + "getArgument", (self, a) => Arguments()[Convert.ToInt32(a[0])]);
			const string renderer = "via.render.Renderer::";
			Dispatcher.On(renderer + "getDisplayModeCount", (self, a) => (uint)DisplayModes().Length);
			Dispatcher.On(renderer + "getDisplayMode", (self, a) => DisplayModes()[(int)a[0]]);
			Dispatcher.On("via.SystemService::get_Language", (self, a) => Enum.TryParse(Setting("STANDIN_LANGUAGE"), out via.Language l) ? l : default);
			const string sku = "via.SkuService::";
			Dispatcher.On(sku + "getVariableByBool", (self, a) => Sku((uint)a[0]) is string v && (bool.TryParse(v, out bool b) ? b : v != "0"));
			Dispatcher.On(sku + "getVariableByInt", (self, a) => int.TryParse(Sku((uint)a[0]), out int i) ? i : 0);
		}
	}
}
