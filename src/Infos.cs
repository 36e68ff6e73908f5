/*
 * Reads the plug-in's version, title, product and company from its own assembly's metadata. Each
 * text value falls back to the assembly's simple name when the attribute is absent or empty.
 */
using System;
using System.Reflection;

namespace MidiProcessor
{
    /// <summary>
    /// The plug-in's name, company and version, read from the assembly's attributes.
    /// </summary>
    internal static class Infos
    {
        static Assembly Asm { get { return typeof(Infos).Assembly; } }

        public static Version AssemblyVersion()
        {
            // A null version from the assembly name is reported as 1.1.
            return Asm.GetName().Version ?? new Version(1, 1);
        }

        public static string AssemblyTitle()
        {
            var a = Asm.GetCustomAttribute<AssemblyTitleAttribute>();
            // An empty title counts as missing, so it yields the assembly name instead of a blank
            // string.
            return a != null && a.Title.Length > 0 ? a.Title : Asm.GetName().Name;
        }

        public static string ProductName()
        {
            var a = Asm.GetCustomAttribute<AssemblyProductAttribute>();
            return a != null && a.Product.Length > 0 ? a.Product : Asm.GetName().Name;
        }

        public static string Company()
        {
            var a = Asm.GetCustomAttribute<AssemblyCompanyAttribute>();
            return a != null && a.Company.Length > 0 ? a.Company : Asm.GetName().Name;
        }
    }
}
