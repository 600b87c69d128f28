using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Base of the data tables. Each table keeps its rows as a string[,] in the order of its column
/// names, and may replace its built-in rows with a CSV file under Resources.
/// </summary>
public abstract class csvDataParent
{
    public abstract void print();

    public abstract string[] getKeyArray();

    public abstract string[,] getDataArray();

    public abstract int num();

    public abstract int keynum();

    public abstract string get(int num, string typeName);

    public abstract int getInt(int num, string typeName);

    public abstract float getFloat(int num, string typeName);

    /// <summary>
    /// Reads the TextAsset at path. Returns null when there is none; otherwise the lines below the
    /// header line, one row per non-empty line, split on commas. A double-quoted field may hold
    /// commas, and "" inside it stands for one quote.
    /// </summary>
    protected string[,] loadCsv(string path)
    {
        TextAsset asset = Resources.Load(path) as TextAsset;
        if (asset == null)
        {
            return null;
        }

        List<List<string>> rows = new List<List<string>>();
        string[] lines = asset.text.Replace("\r", "").Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim() == string.Empty)
            {
                continue;
            }
            rows.Add(splitCsvLine(lines[i]));
        }

        int colnum = 0;
        foreach (List<string> row in rows)
        {
            if (row.Count > colnum)
            {
                colnum = row.Count;
            }
        }
        string[,] data = new string[rows.Count, colnum];
        for (int r = 0; r < rows.Count; r++)
        {
            for (int c = 0; c < colnum; c++)
            {
                data[r, c] = c < rows[r].Count ? rows[r][c] : string.Empty;
            }
        }
        return data;
    }

    private static List<string> splitCsvLine(string line)
    {
        List<string> fields = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char ch = line[i];
            if (quoted)
            {
                if (ch == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (ch == '"')
                {
                    quoted = false;
                }
                else
                {
                    field.Append(ch);
                }
            }
            else if (ch == '"')
            {
                quoted = true;
            }
            else if (ch == ',')
            {
                fields.Add(field.ToString());
                field.Length = 0;
            }
            else
            {
                field.Append(ch);
            }
        }
        fields.Add(field.ToString());
        return fields;
    }
}
