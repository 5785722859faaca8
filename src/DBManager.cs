/*
 * Loads five game tables from tab-separated text assets and answers lookups by ID or type. The
 * first read of Instance creates the manager and parses every table; after that the getters only
 * read the dictionaries. An unknown key gives an empty string, a default record or a new empty
 * list, never an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using GOSRun;

/// <summary>
/// The game tables, read from the tab-separated files in Resources/Data on first use. An unknown ID
/// gives the empty record.
/// </summary>
public class DBManager
{
    private static DBManager    s_instance;

    private Dictionary<int, string>             m_stringList    = new Dictionary<int, string>();
    private Dictionary<int, RuneInfo>           m_runeList      = new Dictionary<int, RuneInfo>();
    private Dictionary<int, List<GachaInfo>>    m_gachaList     = new Dictionary<int, List<GachaInfo>>();
    private Dictionary<int, ItemInfo>           m_itemList      = new Dictionary<int, ItemInfo>();
    private Dictionary<int, ClothInfo>          m_clothList     = new Dictionary<int, ClothInfo>();

    /// <summary>
    /// Later reads return the same manager, so the files are parsed only once.
    /// </summary>
    public static DBManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance  = new DBManager();
                s_instance.initialize();
            }
            return s_instance;
        }
    }

    public string GetStringData(int _id)
    {
        return this.m_stringList.ContainsKey(_id) ? this.m_stringList[_id] : string.Empty;
    }

    public RuneInfo GetRuneInfoByID(int _id)
    {
        // The default RuneInfo has a null Name and null dictionaries, so callers with an unknown
        // ID must check before indexing them.
        return this.m_runeList.ContainsKey(_id) ? this.m_runeList[_id] : new RuneInfo();
    }

    public List<GachaInfo> GetGachaInfoListByType(int _type)
    {
        // A known type returns the stored list itself, so changes by the caller change the table;
        // an unknown type gets a fresh list that is not stored.
        return this.m_gachaList.ContainsKey(_type) ? this.m_gachaList[_type] : new List<GachaInfo>();
    }

    public ItemInfo GetItemInfoByID(int _id)
    {
        return this.m_itemList.ContainsKey(_id) ? this.m_itemList[_id] : new ItemInfo();
    }

    public ClothInfo GetClothInfoByID(int _id)
    {
        return this.m_clothList.ContainsKey(_id) ? this.m_clothList[_id] : new ClothInfo();
    }

    private void initialize()
    {
        // String: ID, 문장 (\n은 줄바꿈)
        foreach (string[] row in DBManager.readTable("String"))
        {
            // A row with a repeated ID overwrites the earlier one; the same holds for the other
            // ID-keyed tables.
            this.m_stringList[int.Parse(row[0])]    = row[1].Replace("\\n", "\n");
        }

        // Rune: ID, 이름, 최대 강화 레벨, 주옵션 ID, 주옵션 값, 레벨당 증가값 (C, B, A)
        foreach (string[] row in DBManager.readTable("Rune"))
        {
            RuneInfo info   = new RuneInfo();
            info.Name       = row[1];
            info.MaxRefineLevel = int.Parse(row[2]);
            info.OptionList = new Dictionary<int, OptionValueInfo>();
            // Each rune has one main option, keyed by its own option ID, with both range values 0.
            info.OptionList.Add(int.Parse(row[3]), new OptionValueInfo(int.Parse(row[3]), DBManager.parseFloat(row[4]), 0f, 0f));
            info.OptionIncreaseValueList    = new Dictionary<RuneGrade, float>();
            // Columns 5 to 7 hold the per-level increase for grades C, B and A in that order.
            info.OptionIncreaseValueList.Add(RuneGrade.C, DBManager.parseFloat(row[5]));
            info.OptionIncreaseValueList.Add(RuneGrade.B, DBManager.parseFloat(row[6]));
            info.OptionIncreaseValueList.Add(RuneGrade.A, DBManager.parseFloat(row[7]));
            this.m_runeList[int.Parse(row[0])]  = info;
        }

        // Gacha: 종류, 보상 ID
        foreach (string[] row in DBManager.readTable("Gacha"))
        {
            // Rows of one type accumulate into one list in file order; for example, two rows of
            // type 1 give a list of two rewards.
            int type    = int.Parse(row[0]);
            if (this.m_gachaList.ContainsKey(type) == false)
            {
                this.m_gachaList.Add(type, new List<GachaInfo>());
            }
            GachaInfo info  = new GachaInfo();
            info.Reward     = int.Parse(row[1]);
            this.m_gachaList[type].Add(info);
        }

        // Item, Cloth: ID, 이름
        foreach (string[] row in DBManager.readTable("Item"))
        {
            ItemInfo info   = new ItemInfo();
            info.Name       = row[1];
            this.m_itemList[int.Parse(row[0])]  = info;
        }
        foreach (string[] row in DBManager.readTable("Cloth"))
        {
            ClothInfo info  = new ClothInfo();
            info.Name       = row[1];
            this.m_clothList[int.Parse(row[0])] = info;
        }
    }

    /// <summary>
    /// The rows of Resources/Data/_name, without the blank lines and the '#' comment lines.
    /// </summary>
    private static List<string[]> readTable(string _name)
    {
        List<string[]> rows = new List<string[]>();
        TextAsset asset     = Resources.Load("Data/" + _name) as TextAsset;

        foreach (string line in asset.text.Split('\n'))
        {
            // Strips a trailing carriage return, so files with Windows line endings parse the
            // same.
            string row  = line.TrimEnd('\r');
            // A line is skipped only when it is empty or starts with #; a line of spaces is kept
            // as a row.
            if (row.Length > 0 && row.StartsWith("#") == false)
            {
                rows.Add(row.Split('\t'));
            }
        }
        return rows;
    }

    private static float parseFloat(string _value)
    {
        // The invariant culture makes a dot the decimal separator in any locale.
        return float.Parse(_value, CultureInfo.InvariantCulture);
    }
}
