/*
 * Builds a T from one row of a CSV table fetched through dataManage. It finds the header equal to
 * key, then the first row whose cell in that column equals value. It copies every cell whose
 * header matches a public field name of T, converting with Convert.ChangeType and skipping empty
 * cells. A missing table or no matching row returns a fresh T with default fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;

public class DataModel<T> where T : new()
{
	private static Dictionary<string, T> dictionary = new Dictionary<string, T>(); 

    public static T GetDataModel(string table, string key, string value)
    {
        // default(T) is null for reference types, so a new instance is created to be filled.
        T t = default(T); 
        if (t == null) {
            t = new T();
        }

		string _name;
		
		csvDataParent csvData = dataManage.Instance (table);
		if (csvData == null) {
			return t;
		}
		
		string[,] array = csvData.getDataArray ();
		string[] keyArray = csvData.getKeyArray ();
		
		int keyLength = keyArray.Length;
		for (int y = 0; y < keyLength; y++) {
			if (keyArray[y] == key) {
				
				int rowCount = array.GetLength(0);
				
				for (int i = 0; i < rowCount; i++) {
					if (array[i, y] == value) {
						_name = table + i.ToString();
						if(dictionary.ContainsKey(_name))
						{
							return dictionary[key];
						}
						Type type = t.GetType();
						for(int j = 0; j < keyLength; j++){
                            FieldInfo fieldInfo = type.GetField(keyArray[j]);
                            // Headers without a matching field, and empty cells, leave the field
                            // at its default.
                            if (fieldInfo != null && array[i, j] != "")
                            {
                                // Convert.ChangeType throws if the cell text cannot convert to the
                                // field's type.
                                fieldInfo.SetValue(t, Convert.ChangeType(array[i, j], fieldInfo.FieldType));
                            }
						}
						dictionary[key] = t;
						return t;
					}
				}
			}
		}
        return t;
    }
}
