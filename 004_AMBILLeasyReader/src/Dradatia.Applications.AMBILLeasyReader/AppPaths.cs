/*
 * Works out where the configuration, log, activation request and license files live. When the
 * executable's folder is inside Program Files, configuration goes to per-user local application
 * data, and log, activation and license files go to machine-wide common application data.
 * Otherwise both folders are subfolders next to the executable.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Dradatia.Applications.AMBILLeasyReader
{
    public class AppPaths
    {
        /// <summary>
        /// A plain substring test: any executable path that contains the Program Files folder path
        /// counts as installed.
        /// </summary>
        public bool AppRunsFromProgramFiles
            => this.ApplicationFilesPath.Contains(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));

        public string Configuration
            => Path.Combine(this.LocalApplicationData, "config.xml");

        public string Logfile
            => Path.Combine(this.CommonApplicationData, "log.txt");

        public string ActivationFile
            => Path.Combine(CommonApplicationData, "Activation.rq");

        public string LicenseFile
            => Path.Combine(CommonApplicationData, "AMBILLeasyreader.lic");

        public string LocalApplicationData
        {
            get
            {
                if (this.AppRunsFromProgramFiles)
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Northwind Instruments", "AMBILL easy reader");
                else
                    return Path.Combine(this.ApplicationFilesPath, "LocalApplicationData");

            }
        }

        public string CommonApplicationData
        {
            get
            {
                if (this.AppRunsFromProgramFiles)
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Northwind Instruments", "AMBILL easy reader");
                else
                    return Path.Combine(this.ApplicationFilesPath, "CommonApplicationData");
            }
        }

        /// <summary>
        /// The folder of the running assembly; it is the base of the subfolders used when the app
        /// does not run from Program Files.
        /// </summary>
        public string ApplicationFilesPath
            => System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        public string MyDocuments
            => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Northwind Instruments", "AMBILL easy reader");
    }
}
