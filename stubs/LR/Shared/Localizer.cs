// Stand-in for the maker's LR library (LR.Shared.Localizer), which cannot be had: strings from the
// program's own Strings resources, compiled into the same assembly.
using System.Reflection;
using System.Resources;

namespace LR.Shared
{
    public static class Localizer
    {
        private static readonly Assembly s_assembly = typeof(Localizer).Assembly;
        private static readonly ResourceManager s_strings =
            new ResourceManager(s_assembly.GetName().Name + ".Strings", s_assembly);

        public static string GetString(string name)
        {
            return s_strings.GetString(name) ?? name;
        }
    }
}
