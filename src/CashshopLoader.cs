/*
 * Fills the caller's list and ID-keyed dictionary with one CashshopModel per row of the CashShop
 * table, reading each column by its header name. Both collections are emptied first, so a repeated
 * load replaces the old entries rather than appending to them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CashshopLoader:商城表加载
/// </summary>
public class CashshopLoader
{
	public static void load(List<CashshopModel> CashshopModelList, Dictionary<int,CashshopModel>CashshopModelDictionary)
	{
		
		
		CashshopModelList.Clear ();
		CashshopModelDictionary.Clear ();
		// If the object registered under "CashShop" is not a CashShop, the as cast yields null and
		// the num() call below throws.
		CashShop c = dataManage.Instance ("CashShop") as CashShop;
		
				int num = c.num();
				
				for(int i = 0 ;i < num; i ++)
				{
					CashshopModel o = new CashshopModel();
					o.ID= c.getInt(i,"ID");
					o.Name = c.get(i,"Name");
					o.NameEN = c.get(i,"NameEN");
					o.NameJA = c.get(i,"NameJA");
					o.NameKO = c.get(i,"NameKO");
					o.ICON = c.get(i,"ICON");
					o.Amount = c.getInt(i,"Amount");
					o.Price = c.getInt(i,"Price");
					o.Description = c.get(i,"Description");
					o.DescriptionEN = c.get(i,"DescriptionEN");
					o.DescriptionJA = c.get(i,"DescriptionJA");
					o.DescriptionKO = c.get(i,"DescriptionKO");
					o.ProductID = c.get(i,"ProductID");
					o.ProductIDJa = c.get(i,"ProductIDJa");
					o.ProductIDEn = c.get(i,"ProductIDEn");
					o.ProductIDKo = c.get(i,"ProductIDKo");
					CashshopModelList.Add(o);
            // Dictionary.Add throws on a repeated ID, and by then the row is already in the list.
            CashshopModelDictionary.Add(o.ID,o);
				
				}

	}
}
