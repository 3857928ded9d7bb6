/*
 * Holds one stored credential entry as six string fields: its name, its path in the entry tree,
 * login, password, URL and free-form notes. It is marked serializable so it can be saved inside
 * the list that UserFile keeps.
 */
using System;

namespace PPM
{
	[Serializable]
	public class PassDescr
	{
        #region Private fields
        /// <summary>
        /// Every field starts as an empty string, so an instance made with the parameterless
        /// constructor never returns null from its properties.
        /// </summary>
        private string infoFile = "", dirPath = "", login="", otherInfo="", password="", url = "";
        #endregion
        #region Constructors
        public PassDescr()
        {

        }

        /// <summary>
        /// Takes the path first and the entry name second, unlike the property order, and
        /// UserFile.AddPassDescr passes its arguments in this same order; null arguments are stored
        /// as given.
        /// </summary>
        public PassDescr(string aDirPath, string aInfoFile, string aLog, string aPass, string aURL, string aOtherInfo)
        {
            InfoFile = aInfoFile;
            DirPath = aDirPath;
            Login = aLog;
            Password = aPass;
            URL = aURL;
            OtherInfo = aOtherInfo;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Имя записи
        /// </summary>
        public string InfoFile
        {
            get { return infoFile; }
            set { infoFile = value; }
        }
        
        /// <summary>
        /// Путь к записи в файле
        /// </summary>
        public string DirPath
        {
            get { return dirPath; }
            set { dirPath = value; }
        }
        
        /// <summary>
        /// Логин к записи
        /// </summary>
        public string Login
        {
            get { return login; }
            set { login = value; }
        }

        /// <summary>
        /// Другая информация
        /// </summary>
        public string OtherInfo
        {
            get { return otherInfo; }
            set { otherInfo = value; }
        }

        /// <summary>
        /// Пароль к записи
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// URL записи
        /// </summary>
        public string URL
        {
            get { return url; }
            set { url = value; }
        }

        #endregion 
    }
}
