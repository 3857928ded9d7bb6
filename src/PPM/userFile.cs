/*
 * Groups one user's data: a file path, a name, a password and the list of PassDescr entries. Both
 * constructors create the list empty, so AddPassDescr can append at once; it stays usable until
 * ArrPassDescr is set to null. It is serializable together with PassDescr.
 */
using System;
using System.Collections;

namespace PPM
{
    [Serializable]
    public class UserFile
    {
        #region Private fields
        /// <summary>
        /// Untyped list; AddPassDescr only adds PassDescr objects, but a list assigned through
        /// ArrPassDescr may hold other types.
        /// </summary>
        private ArrayList arrPassDescr;
        // путь к файлу в виде тома+пути+имя файла
        private string fullPath="";
        // имя пользователя
        private string fileName = "";
        // пароль пользователя
        private string password = "";
        #endregion
        #region Constructors
        public UserFile()
        {
            ArrPassDescr = new ArrayList();
        }

        public UserFile(string aFullPath, string aUserName, string aPassword)
        {
            ArrPassDescr = new ArrayList();
 
            FullPath = aFullPath;
            UserName = aUserName;
            Password = aPassword;
        }
        #endregion

        public PassDescr AddPassDescr(string DirPath, string InfoFile, string Log, string Pass, string URL, string OtherInfo)
        {
            // Returns the same instance it stores, so a caller that keeps it sees its later edits
            // reflected in the list.
            PassDescr p = new PassDescr(DirPath, InfoFile, Log, Pass, URL, OtherInfo);
            arrPassDescr.Add(p);
            return p;
        }

        #region Properties

        /// <summary>
        /// Имя файла
        /// </summary>
        public string UserName
        {
            // UserName is backed by the field named fileName.
            get { return fileName; }
            set { fileName = value; }
        }

        public ArrayList ArrPassDescr
        {
            get
            {
                return arrPassDescr;
            }
            set
            {
                arrPassDescr = value;
            }
        }

        /// <summary>
        /// Пароль
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Полный путь к файлу
        /// </summary>
        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }
        
        #endregion 
    }
}
