using System;
using System.IO;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// Local save: Role (player progress) and System (settings) are each one JSON file at
    /// Application.persistentDataPath/GameRecord/Role.json and System.json, read and written via JsonUtility.
    /// Load() reads them at startup; without Load, the first access to Role/System reads them. A missing or unreadable file gives new-player defaults.
    /// </summary>
    public class GameRecord
    {
        private const string FolderName = "GameRecord";
        private const string RoleFileName = "Role.json";
        private const string SystemFileName = "System.json";

        private RoleSetting _role;
        private SystemSetting _system;

        public RoleSetting Role
        {
            get
            {
                if (this._role == null)
                {
                    this.Load();
                }

                return this._role;
            }
        }

        public SystemSetting System
        {
            get
            {
                if (this._system == null)
                {
                    this.Load();
                }

                return this._system;
            }
        }

        /// <summary>
        /// Re-reads Role and System from file, replacing the save in memory.
        /// </summary>
        public void Load()
        {
            this._role = Read<RoleSetting>(RoleFileName) ?? new RoleSetting();
            this._role.OnAfterLoad();
            this._system = Read<SystemSetting>(SystemFileName) ?? new SystemSetting();
        }

        public void Save()
        {
            var role = this.Role;
            role.OnBeforeSave();
            Write(RoleFileName, JsonUtility.ToJson(role));
        }

        public void SaveSystem()
        {
            Write(SystemFileName, JsonUtility.ToJson(this.System));
        }

        private static string GetFilePath(string fileName)
        {
            return Path.Combine(Application.persistentDataPath, FolderName, fileName);
        }

        private static T Read<T>(string fileName) where T : class
        {
            var path = GetFilePath(fileName);
            if (!File.Exists(path))
            {
                return null;
            }

            try
            {
                return JsonUtility.FromJson<T>(File.ReadAllText(path));
            }
            catch (Exception e)
            {
                LogManager.LogError("GameRecord read fail: ", path, " ", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes a temp file first and then replaces, so quitting midway never leaves a broken save.
        /// </summary>
        private static void Write(string fileName, string json)
        {
            var path = GetFilePath(fileName);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                var tempPath = path + ".tmp";
                File.WriteAllText(tempPath, json);
                File.Move(tempPath, path, true);
            }
            catch (Exception e)
            {
                LogManager.LogError("GameRecord write fail: ", path, " ", e.Message);
            }
        }
    }
}
