/*
 * Downloads an installer from the URL given as the first argument to a fixed local path, then
 * removes the old add-in folder under Program Files. It then waits for the user to press Enter and
 * starts the downloaded file. Errors are printed to the console instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace Update
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            try
            {
                Console.WriteLine("Update Dosyaları Yükleniyor...........");
                // With no arguments, args[0] throws and the outer catch reports it, so nothing is
                // deleted or started.
                using (var webClient = new WebClient())
                    webClient.DownloadFile(args[0], "c:\\TTmesaj\\" + "TTexcelSetup.msi");
                // The inner catch lets a missing or locked folder be reported without stopping the
                // install.
                try
                {
                    string baseDurum = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Microsoft\\ExcelAddinSetup\\";
                    Console.Out.WriteLine(baseDurum);
                    if (File.Exists(baseDurum + "Project1.dll"))
                    {
                        File.Delete(baseDurum + "Project1.dll");
                    }

                    // A recursive delete also removes any files left beside the deleted dll.
                    Directory.Delete(baseDurum, true);

                }
                catch (Exception ex)
                {
                    Console.Out.WriteLine(ex.Message);
                }
                Console.Out.WriteLine("**********************************************************");
                Console.Out.WriteLine("******  İŞLEME DEVAM ETMEK İÇİN BİR TUŞA BASINIZ  ********");
                Console.Out.WriteLine("**********************************************************");
                // ReadLine continues only after Enter, not after any key.
                Console.ReadLine();
                string fileName = "c:\\TTmesaj\\" + "TTexcelSetup.msi";
                ProcessStartInfo startInfo = new ProcessStartInfo(fileName);
                Process process = new Process();
                process.StartInfo = startInfo;
                // Main does not wait for the started process, so it returns as soon as the start
                // succeeds.
                process.Start();

            }
            catch (Exception ex)
            {
                Console.Out.WriteLine(ex.Message);
            }
        }
    }
}
