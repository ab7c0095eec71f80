/*
 * Starts msiexec to uninstall one fixed product code, without waiting for it to finish.
 */
using System.Diagnostics;

namespace Uninstall
{
    class Program
    {
        static void Main(string[] args)
        {
            string parameters = "/uninstall {49E97817-C4B8-4BF1-9473-594435E90300}";
            Process.Start("msiexec", parameters);
        }
    }
}
