using System;
using static System.Environment;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace SELTEVIA.Util.Configuration
{
    /// <summary>
    /// ApplicationPaths contains methods to get paths in the most common Environment and in a Temp based application folder structure.
    /// </summary>
    public static class ApplicationPaths
    {
        private static string m_companyAndApplicationFolder = null;
        private static string m_companyFolder;
        private static string m_applicationFolder;
        private static bool m_isCompanyAndApplicationFolderSet = false;

        /// <summary>
        /// Gets the "Company\Application" subfolder text.
        /// 
        /// Note that SetCompanyAndApplicationFolder must be called or System.InvalidOperationException is thrown.
        /// </summary>
        public static string CompanyAndApplicationFolder
        {
            get
            {                
                if (m_companyAndApplicationFolder == null)
                {
                    throw new InvalidOperationException("SetCompanyAndApplicationFolder NOT called!");
                }
                
                return m_companyAndApplicationFolder;
            }
        }

        public static bool IsCompanyAndApplicationFolderSet
        {
            get
            {
                return m_isCompanyAndApplicationFolderSet;
            }
        }

        public static void SetCompanyAndApplicationFolder(string companyFolder, string applicationFolder)
        {
            if (m_companyAndApplicationFolder != null)
            {
                throw new InvalidOperationException("SetCompanyAndApplicationFolder cannot be called twice!");
            }
            else if (companyFolder == null)
            {
                throw new ArgumentNullException("companyFolder");
            }
            else if (applicationFolder == null)
            {
                throw new ArgumentNullException("applicationFolder");
            }
            else if (!StripInvalidPathChars(companyFolder).Equals(companyFolder))
            {
                throw new ArgumentException(string.Format("Not a valid folder: '{0}'.", companyFolder), "companyFolder");
            }
            else if (!StripInvalidPathChars(applicationFolder).Equals(applicationFolder))
            {
                throw new ArgumentException(string.Format("Not a valid folder: '{0}'.", applicationFolder), "applicationFolder");
            }

            // results in subfolders such as Company\Application
            m_companyFolder = companyFolder;
            m_applicationFolder = applicationFolder;
            m_companyAndApplicationFolder = System.IO.Path.Combine(m_companyFolder, m_applicationFolder);

            // Folder access rules are a Windows feature; elsewhere the folders are created when first written.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                CheckCommonApplicationDataDirectory();
            }

            m_isCompanyAndApplicationFolderSet = true;
        }

        /// <summary>
        /// Gets a path based on the provided SpecialFolder and subfolder path sequence.
        /// 
        /// Note that SetCompanyAndApplicationFolder must be called or System.InvalidOperationException is thrown.
        /// </summary>
        public static string GetPath(SpecialFolder folder, params string[] subFolders)
        {
            if (m_companyAndApplicationFolder == null)
            {
                throw new InvalidOperationException("SetCompanyAndApplicationFolder NOT called!");
            }

            string rootPath = System.IO.Path.Combine(GetFolderPath(folder), CompanyAndApplicationFolder);

            foreach (string subFolder in subFolders)
            {
                rootPath = System.IO.Path.Combine(rootPath, subFolder);
            }

            return rootPath;
        }

        /// <summary>
        /// Gets a temporary path based on a general temporary root folder per computer and the provided subfolder path sequence.        
        /// 
        /// Note that SetCompanyAndApplicationFolder must be called or System.InvalidOperationException is thrown.
        /// </summary>
        public static string GetTempPath(params string[] subFolders)
        {
            if (m_companyAndApplicationFolder == null)
            {
                throw new InvalidOperationException("SetCompanyAndApplicationFolder NOT called!");
            }

            string rootPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), CompanyAndApplicationFolder);

            foreach (string subFolder in subFolders)
            {
                rootPath = System.IO.Path.Combine(rootPath, subFolder);
            }

            return rootPath;
        }

        private static void CheckCommonApplicationDataDirectory()
        {
            SecurityIdentifier allUsers = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

            // Make sure folder "Company" exist and that Modify is enabled for all users.
            string commonAppDataPath = System.IO.Path.Combine(GetFolderPath(SpecialFolder.CommonApplicationData), m_companyFolder);

            if (!Directory.Exists(commonAppDataPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(commonAppDataPath);
                DirectorySecurity security = info.GetAccessControl();
                FileSystemAccessRule rule = new FileSystemAccessRule(allUsers, FileSystemRights.Modify, AccessControlType.Allow);

                bool isModified;
                security.ModifyAccessRule(AccessControlModification.Add, rule, out isModified);

                info.SetAccessControl(security);
            }

            // Make sure folder "Company\Application" exist and that Modify, Container and Object inherit is enabled for all users.
            commonAppDataPath = System.IO.Path.Combine(commonAppDataPath, m_applicationFolder);

            if (!Directory.Exists(commonAppDataPath))
            {
                DirectoryInfo info = Directory.CreateDirectory(commonAppDataPath);
                DirectorySecurity security = info.GetAccessControl();
                FileSystemAccessRule rule = new FileSystemAccessRule(allUsers, FileSystemRights.Modify, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow);

                bool isModified;
                security.ModifyAccessRule(AccessControlModification.Add, rule, out isModified);

                info.SetAccessControl(security);
            }
        }

        private static string StripInvalidPathChars(string path)
        {            
            foreach (char c in System.IO.Path.GetInvalidPathChars())
            {
                path = path.Replace(c.ToString(), "");
            }

            path = path.TrimStart(' ');
            path = path.TrimEnd(' ');            
            path = path.Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "");
            path = path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), "");                        

            return path;
        }        
    }
}
