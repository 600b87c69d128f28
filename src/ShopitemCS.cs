/*
 * Fills the shop item collections from two CSV-backed tables, shopitem and shopitem_APK, using two
 * loaders with identical column mapping. Each loader fetches its table through dataManage.Instance
 * and walks every row. It copies the columns into a new ShopitemModel and appends it to the list
 * and the ID-keyed dictionary in table order.
 */
using System.Collections.Generic;

public class ShopitemLoader {

	public static void load(List<ShopitemModel> ShopitemModelList, Dictionary<int, ShopitemModel> ShopitemModelDictionary)
	{
		// Clearing first makes a reload replace the previous contents. Without it, the repeated
		// IDs would make Dictionary.Add throw.
		ShopitemModelList.Clear();
		ShopitemModelDictionary.Clear();

		// The 'as' cast yields null if the returned object is not a shopitem, and num() would then
		// throw NullReferenceException.
		shopitem _shopitem = dataManage.Instance("shopitem") as shopitem;

        int rowNum = _shopitem.num();

        for (int r = 0; r < rowNum; r++)
        {
            ShopitemModel ShopitemModel = new ShopitemModel();
            ShopitemModel.ID = _shopitem.getInt(r, "ID");
            ShopitemModel.BuyID = _shopitem.get(r, "BuyID");
			ShopitemModel.BuyID2= _shopitem.get(r, "BuyID2");
			ShopitemModel.BuyID3= _shopitem.get(r, "BuyID3");
			ShopitemModel.BuyID4= _shopitem.get(r, "BuyID4");
			// Name and Note go through the property setters, which store into _Name and _Note; the
			// getters later choose the localized column.
			ShopitemModel.Name = _shopitem.get(r, "Name");
			ShopitemModel.NameEN = _shopitem.get(r, "NameEN");
			ShopitemModel.NameKO = _shopitem.get(r, "NameKO");
			ShopitemModel.NameJA = _shopitem.get(r, "NameJA");
            ShopitemModel.Leave = _shopitem.getInt(r, "Leave");
            ShopitemModel.FurnitureType = _shopitem.getInt(r, "FurnitureType");
            ShopitemModel.Type = _shopitem.get(r, "Type");
            ShopitemModel.Value = _shopitem.get(r, "Value");
			ShopitemModel.Note = _shopitem.get(r, "Note");
			ShopitemModel.NoteEN= _shopitem.get(r, "NoteEN");
			ShopitemModel.NoteKO= _shopitem.get(r, "NoteKO");
			ShopitemModel.NoteJA= _shopitem.get(r, "NoteJA");
            ShopitemModel.Price = _shopitem.getInt(r, "Price");
            ShopitemModel.Cost = _shopitem.getInt(r, "Cost");
            ShopitemModel.ResourcesName = _shopitem.get(r, "ResourcesName");
            ShopitemModel.ICON = _shopitem.get(r, "ICON");

			ShopitemModelList.Add(ShopitemModel);
			// Dictionary.Add throws ArgumentException on a duplicate ID, which stops the load with
			// that row already in the list.
			ShopitemModelDictionary.Add(ShopitemModel.ID, ShopitemModel);
        }
	}
}


/// <summary>
/// Same mapping as ShopitemLoader, but it reads the shopitem_APK table into the collections passed
/// in.
/// </summary>
public class Shopitem_ApkLoader {

	public static void load(List<ShopitemModel> Shopitem_ApkModelList, Dictionary<int, ShopitemModel> Shopitem_ApkModelDictionary)
	{
		Shopitem_ApkModelList.Clear();
		Shopitem_ApkModelDictionary.Clear();

		// A null from dataManage or a different returned type makes this null, and num() would
		// then throw.
		shopitem_APK _shopitem_Apk = dataManage.Instance("shopitem_APK") as shopitem_APK;

        int rowNum = _shopitem_Apk.num();

        for (int r = 0; r < rowNum; r++)
        {
            ShopitemModel ShopitemModel = new ShopitemModel();
            ShopitemModel.ID = _shopitem_Apk.getInt(r, "ID");
            ShopitemModel.BuyID = _shopitem_Apk.get(r, "BuyID");
			ShopitemModel.BuyID2= _shopitem_Apk.get(r, "BuyID2");
			ShopitemModel.BuyID3= _shopitem_Apk.get(r, "BuyID3");
			ShopitemModel.BuyID4= _shopitem_Apk.get(r, "BuyID4");
			ShopitemModel.Name = _shopitem_Apk.get(r, "Name");
			ShopitemModel.NameEN = _shopitem_Apk.get(r, "NameEN");
			ShopitemModel.NameKO = _shopitem_Apk.get(r, "NameKO");
			ShopitemModel.NameJA = _shopitem_Apk.get(r, "NameJA");
            ShopitemModel.Leave = _shopitem_Apk.getInt(r, "Leave");
            ShopitemModel.FurnitureType = _shopitem_Apk.getInt(r, "FurnitureType");
            ShopitemModel.Type = _shopitem_Apk.get(r, "Type");
            ShopitemModel.Value = _shopitem_Apk.get(r, "Value");
			ShopitemModel.Note = _shopitem_Apk.get(r, "Note");
			ShopitemModel.NoteEN= _shopitem_Apk.get(r, "NoteEN");
			ShopitemModel.NoteKO= _shopitem_Apk.get(r, "NoteKO");
			ShopitemModel.NoteJA= _shopitem_Apk.get(r, "NoteJA");
            ShopitemModel.Price = _shopitem_Apk.getInt(r, "Price");
            ShopitemModel.Cost = _shopitem_Apk.getInt(r, "Cost");
            ShopitemModel.ResourcesName = _shopitem_Apk.get(r, "ResourcesName");
            ShopitemModel.ICON = _shopitem_Apk.get(r, "ICON");

			Shopitem_ApkModelList.Add(ShopitemModel);
			Shopitem_ApkModelDictionary.Add(ShopitemModel.ID, ShopitemModel);
        }
	}
}
