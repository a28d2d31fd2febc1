/*
 * Gives static access to one shared SQLite connection, which is opened lazily through DB. Every
 * use rebuilds the path from persistentDataPath and reopens the connection when the path differs,
 * so a changed data path switches databases. A database file that did not exist is filled by
 * running game.sql from streaming assets before use. The rest are thin reads and writes of one
 * table each, mostly by primary key.
 */
using System.IO;
using System.Linq;
using SQLite;
using UnityEngine;

/// <summary>
/// The game's data in persistentDataPath/game.db; a new file is first filled from game.sql.
/// St tables are the game's, Dy tables the player's.
/// </summary>
public class LocalDataService
{
    /// <summary>
    /// Cached connection; only the DB getter replaces it.
    /// </summary>
    private static SQLiteConnection db;

    #region 单例和核心方法
    private static SQLiteConnection DB
    {
        get
        {
            string path = Path.Combine(Application.persistentDataPath, "game.db");
            if (db == null || db.DatabasePath != path)
            {
                db?.Close();
                // Checked before the connection is made, since opening creates the file.
                bool isNew = !File.Exists(path);
                // The folder must exist for the file to be created.
                Directory.CreateDirectory(Application.persistentDataPath);
                db = new SQLiteConnection(path);
                // The whole script runs as one batch through the raw sqlite3_exec, which accepts
                // many statements at once.
                if (isNew) { SQLitePCL.raw.sqlite3_exec(db.Handle, File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "game.sql"))); }
            }
            return db;
        }
    }

    /// <summary>
    /// Throws if the table has no row.
    /// </summary>
    public static PlayerInfo GetPlayerInfo() { return DB.Table<PlayerInfo>().First(); }
    /// <summary>
    /// Update rewrites the row with the same primary key and adds none, unlike UpdateDyMaterial's
    /// InsertOrReplace.
    /// </summary>
    public static void UpdatePlayerInfo(PlayerInfo playerInfo) { DB.Update(playerInfo); }

    /// <summary>
    /// Null when no role has that stid.
    /// </summary>
    public static DyRole GetDyRoleByStId(int stid) { return DB.Table<DyRole>().Where(r => r.stid == stid).FirstOrDefault(); }
    public static void UpdateDyRole(DyRole dyRole) { DB.Update(dyRole); }

    public static StMap[] GetAllStMaps() { return DB.Table<StMap>().ToArray(); }
    /// <summary>
    /// Find gives null for a missing key, so callers test for null, as with an unreached map.
    /// </summary>
    public static DyMap GetDyMapById(int id) { return DB.Find<DyMap>(id); }
    /// <summary>
    /// The highest id is taken as the last map reached; null when there is none.
    /// </summary>
    public static DyMap GetLastDyMap() { return DB.Table<DyMap>().OrderByDescending(m => m.id).FirstOrDefault(); }

    public static StChapterReward GetStChapterRewardById(int id) { return DB.Find<StChapterReward>(id); }
    public static DyChapterReward GetDyChapterRewardById(int id) { return DB.Find<DyChapterReward>(id); }
    public static void UpdateDyChapterReward(DyChapterReward dyChapterReward) { DB.Update(dyChapterReward); }

    public static StMaterial GetStMaterialById(int id) { return DB.Find<StMaterial>(id); }
    public static DyMaterial[] GetAllDyMaterials() { return DB.Table<DyMaterial>().ToArray(); }
    public static DyMaterial GetDyMaterialById(int id) { return DB.Find<DyMaterial>(id); }
    /// <summary>
    /// Saves the count, adding the row for a material not owned before.
    /// </summary>
    public static void UpdateDyMaterial(DyMaterial dyMaterial) { DB.InsertOrReplace(dyMaterial); }

    public static StExpCard GetStExpCardById(int id) { return DB.Find<StExpCard>(id); }

    public static StGun GetStGunById(int id) { return DB.Find<StGun>(id); }
    public static DyGun GetDyGunById(int id) { return DB.Find<DyGun>(id); }
    public static DyGun[] GetAllDyGuns() { return DB.Table<DyGun>().ToArray(); }
    public static DyGun GetLastDyGun() { return DB.Table<DyGun>().OrderByDescending(g => g.id).FirstOrDefault(); }
    /// <summary>
    /// With AutoIncrement, the insert sets the new id back on dyGun.
    /// </summary>
    public static void InsertDyGun(DyGun dyGun) { DB.Insert(dyGun); }

    public static DyPurchase[] GetAllDyPurchases() { return DB.Table<DyPurchase>().OrderBy(p => p.id).ToArray(); }
    public static void UpdateDyPurchase(DyPurchase dyPurchase) { DB.Update(dyPurchase); }

    public static DyBullet GetDyBulletById(int id) { return DB.Find<DyBullet>(id); }
    public static void InsertDyBullet(DyBullet dyBullet) { DB.Insert(dyBullet); }
    public static void UpdateDyBullet(DyBullet dyBullet) { DB.Update(dyBullet); }
    #endregion
}
