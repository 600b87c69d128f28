/*
 * Loads the configuration tables into typed lists and ID-keyed dictionaries, and keeps them on a
 * single lazily built instance. The first read of Instance constructs the object and runs
 * initMode, which calls each table's loader with that table's list and dictionary. Later reads
 * return the same object. Callers then read the public collections directly, using a list for
 * ordered iteration and the matching dictionary for lookup by key.
 */
using System.Collections.Generic;



/// <summary>
/// ModelManager
/// 
/// 配制档管理类
/// </summary>
public class ModelManager
{
    #region 数据
    private static ModelManager _instance = null;

    public static ModelManager Instance
    {
        get
        {
            // The instance is stored before initMode runs. If a loader throws, later calls get
            // this same object with only the tables filled before the failure, and loading is not
            // retried.
            if (_instance == null)
            {
                _instance = new ModelManager();
                _instance.initMode();
            }
                
            return _instance;
        }
    }

    /// <summary>
    /// cashShopModel
    /// 商品內购配制档
    /// </summary>
    public List<CashshopModel> cashShopModelList = new List<CashshopModel>();
    public Dictionary<int, CashshopModel> cashShopModelDictionary = new Dictionary<int, CashshopModel>();

    /// <summary>
    /// customerModel
    /// 客人配制档
    /// </summary>
    public List<CustomerModel> customerModelList = new List<CustomerModel>();
    public Dictionary<int, CustomerModel> customerModelDictionary = new Dictionary<int, CustomerModel>();

    /// <summary>
    /// failModel
    /// 失败原因配制档
    /// </summary>
    public List<FailModel> failModelList = new List<FailModel>();
    public Dictionary<int, FailModel> failModelDictionary = new Dictionary<int, FailModel>();

    /// <summary>
    /// gameconfigModel
    /// 游戏基础配制档
    /// </summary>
    public List<GameconfigModel> gameconfigModelList = new List<GameconfigModel>();
    /// <summary>
    /// Config entries are keyed by their string Key rather than an int ID.
    /// </summary>
    public Dictionary<string, GameconfigModel> gameconfigModelDictionary = new Dictionary<string, GameconfigModel>();

    /// <summary>
    /// materialModel
    /// 材料配制档
    /// </summary>
    public List<MaterialModel> materialModelList = new List<MaterialModel>();
    public Dictionary<int, MaterialModel> materialModelDictionary = new Dictionary<int, MaterialModel>();

    /// <summary>
    /// mianbaModel
    /// 面坯配制档
    /// </summary>
    public List<MianbaModel> mianbaModelList = new List<MianbaModel>();
    public Dictionary<int, MianbaModel> mianbaModelDictionary = new Dictionary<int, MianbaModel>();


    /// <summary>
    /// noodleModel
    /// 面条材料配制档
    /// </summary>
    public List<NoodleModel> noodleModelList = new List<NoodleModel>();
    public Dictionary<int, NoodleModel> noodleModelDictionary = new Dictionary<int, NoodleModel>();

    /// <summary>
    /// shopitemModel
    /// 商城家具配制档
    /// </summary>
    public List<ShopitemModel> shopitemModelList = new List<ShopitemModel>();
    public Dictionary<int, ShopitemModel> shopitemModelDictionary = new Dictionary<int, ShopitemModel>();


    /// <summary>
    /// shopitem_APKModel
    /// apk 商城家具配制档
    /// </summary>
    public List<ShopitemModel> shopitem_APKModelList = new List<ShopitemModel>();
    /// <summary>
    /// The APK table reuses ShopitemModel, so both shop tables share one row type and column
    /// layout.
    /// </summary>
    public Dictionary<int, ShopitemModel> shopitem_APKModelDictionary = new Dictionary<int, ShopitemModel>();


    /// <summary>
    /// tasksModel
    /// 任务配制档
    /// </summary>
    public List<TasksModel> tasksModelList = new List<TasksModel>();
    public Dictionary<int, TasksModel> tasksModelDictionary = new Dictionary<int, TasksModel>();
    #endregion

    #region 构造函数
    /// <summary>
    /// Private, so the only way to get an instance is through Instance.
    /// </summary>
    private ModelManager() { }
    #endregion

    #region 初始化CSV配制类,填充类里数据


    /// <summary>
    /// ShopitemLoader, Shopitem_ApkLoader and TasksLoader clear the collections they are given
    /// before filling them, so a second run rebuilds those tables rather than appending to them.
    /// </summary>
    private void initMode()
    {
        CashshopLoader.load(cashShopModelList, cashShopModelDictionary);
        CustomerLoader.load(customerModelList, customerModelDictionary);
        FailLoader.load(failModelList, failModelDictionary);
        GameconfigLoader.load(gameconfigModelList, gameconfigModelDictionary);
        MaterialLoader.load(materialModelList, materialModelDictionary);
        MianbaLoader.load(mianbaModelList, mianbaModelDictionary);
        NoodleLoader.load(noodleModelList, noodleModelDictionary);
        ShopitemLoader.load(shopitemModelList, shopitemModelDictionary);
        Shopitem_ApkLoader.load(shopitem_APKModelList, shopitem_APKModelDictionary);
        TasksLoader.load(tasksModelList, tasksModelDictionary);
    }
    #endregion
}
