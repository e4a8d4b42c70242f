using System;
using System.IO;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 本地存档：Role（玩家进度）和 System（系统设置）各存一个 JSON 文件，位于
    /// Application.persistentDataPath/GameRecord/Role.json 和 System.json，经 JsonUtility 读写。
    /// 启动时 Load() 读回；没调 Load 时第一次访问 Role/System 也会读。文件不存在或读不出时用新玩家初值。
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
        /// 从文件重新读出 Role 和 System，替换内存里的存档。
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
        /// 先写临时文件再替换，写到一半退出也不会留下坏档。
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
