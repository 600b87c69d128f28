/// <summary>
/// Maps a table name to that table's singleton data object and returns it as csvDataParent, which
/// the loaders then cast to the concrete table type.
/// </summary>
public class dataManage{
	private dataManage() {

	}
	private static readonly object lockHelper = new object();   

	public static csvDataParent Instance(string className) {
		// Every lookup runs under one shared lock, so concurrent callers reach the table Instance
		// methods one at a time.
		lock (lockHelper) {      
			if (className == "Tasks") {
				return Tasks.Instance();
			} else if (className == "shopitem_APK") {
				return shopitem_APK.Instance();
			} else if (className == "shopitem") {
				return shopitem.Instance();
			} else if (className == "Noodle") {
				return Noodle.Instance();
			} else if (className == "Mianba") {
				return Mianba.Instance();
			} else if (className == "material") {
				return material.Instance();
			} else if (className == "Gameconfig") {
				return Gameconfig.Instance();
			} else if (className == "Fail") {
				return Fail.Instance();
			} else if (className == "Customer") {
				return Customer.Instance();
			} else if (className == "CashShop") {
				return CashShop.Instance();
			}
			// Names are compared exactly, so an unknown or differently cased name returns null.
			return null;
		}
	}
}
