/*
 * Rebuilds the customer list and ID lookup from the Customer table: both are cleared, then each
 * row becomes a CustomerModel holding ID, Name and Resource.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CustomerLoader:顾客表加载
/// </summary>
public class CustomerLoader
{
	public static void load(List<CustomerModel> CustomerModelList, Dictionary<int,CustomerModel>CustomerModelDictionary)
	{
		
		
		CustomerModelList.Clear ();
		CustomerModelDictionary.Clear ();
		Customer c = dataManage.Instance ("Customer") as Customer;
		
				int num = c.num();
				
				for(int i = 0 ;i < num; i ++)
				{
					CustomerModel o = new CustomerModel();
					o.ID= c.getInt(i,"ID");
					o.Name = c.get(i,"Name");
					o.Resource = c.get(i,"Resource");
					CustomerModelList.Add(o);
            // A duplicate ID makes Add throw, which leaves the list one entry longer than the
            // dictionary.
            CustomerModelDictionary.Add(o.ID,o);
				
				}

	}
}
