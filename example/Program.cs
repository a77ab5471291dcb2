/*
 * Prints the three data locations reported by Utilities.Utilities, then asks it for the Tomcat 7
 * server.xml path and prints either that path or a not-found message.
 */
using System;

namespace Example
{
    class Program
    {
        static void Main()
        {
            Console.WriteLine("Settings file: " + Utilities.Utilities.GetLocationOfSettingsProperties());
            Console.WriteLine(".swivel folder: " + Utilities.Utilities.GetLocationOfDotSwivel());
            Console.WriteLine("CydaLix folder: " + Utilities.Utilities.GetLocationOfCydaLixl());

            string serverXml;
            // The out value is printed only when the lookup returns true.
            if (Utilities.Utilities.GetLocationOfTomcatServerXML(out serverXml))
            {
                Console.WriteLine("Tomcat 7 server.xml: " + serverXml);
            }
            else
            {
                Console.WriteLine("Tomcat 7 was not found in the registry.");
            }
        }
    }
}
