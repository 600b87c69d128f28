/*
 * Checks that the built-in data tables load with their expected row counts and that rows can be
 * found by column value. It also checks that game settings parse the same under a German culture
 * and that a task's material string turns into a material list. A CSV written under the resources
 * root overrides the built-in noodle rows, including a quoted field with a comma and doubled
 * quotes. Once that file is deleted, a new table is back to the built-in rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

public class DataTests : TestBase
{
    [Fact]
    public void TablesLoadAndRowsAreFoundByColumn()
    {
        ModelManager models = ModelManager.Instance;
        Assert.Equal(50, models.tasksModelList.Count);
        Assert.Equal(32, models.noodleModelList.Count);
        Assert.Equal(12, models.materialModelList.Count);
        Assert.Equal(8, models.failModelList.Count);
        Assert.True(models.cashShopModelList.Count > 0 && models.customerModelList.Count > 0 && models.mianbaModelList.Count > 0);
        Assert.True(models.shopitemModelList.Count > 0 && models.shopitem_APKModelList.Count > 0);
        Assert.Equal(3f, models.gameconfigModelDictionary["Punish"].Value);

        // Settings read the same under a culture with a decimal comma.
        CultureInfo culture = CultureInfo.CurrentCulture;
        var config = new Dictionary<string, GameconfigModel>();
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // The settings are parsed while the German culture is set, so the assert after the
            // finally still tests that parse; the finally restores the culture for later tests.
            GameconfigLoader.load(new List<GameconfigModel>(), config);
        }
        finally { CultureInfo.CurrentCulture = culture; }
        Assert.Equal(1.5f, config["FastBuyCD"].Value);

        TasksModel level1 = models.tasksModelDictionary[9001];
        Assert.Equal("2001_20|2005_10", level1.MaterialID);
        // taskInitMaterialList is only checked after this call; "2001_20|2005_10" gives IDs 2001
        // then 2005, in string order.
        level1.parserTaskInitMaterial();
        Assert.Equal(new[] { 2001, 2005 }, level1.taskInitMaterialList.Select(m => m.materialID));
        Assert.Equal(1, models.tasksModelDictionary[9041].NeedGold);

        // Finds the row in the "material" table whose NameEN column equals "Egg".
        MaterialModel egg = DataModel<MaterialModel>.GetDataModel("material", "NameEN", "Egg");
        Assert.Equal(2003, egg.ID);
        Assert.Equal(8, egg.Price);
    }

    [Fact]
    public void CsvUnderResourcesReplacesBuiltInRows()
    {
        string file = Path.Combine(UnityEngine.Resources.root, "Csv", "Noodle.csv");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        // num() must come out as 2, so the blank line between the rows is not counted as a row.
        File.WriteAllText(file, "ID,Name,NameEN,NoteKO,NoteJA,MaterialsID,Price,ResourcesName\n"
            + "1000,黑暗料理,Dark,,,0,0,m (00)\n\n"
            + "1001,阳春面,\"Plain, \"\"Yang Chun\"\" Noodles\",,,2001|2005,26,m (1)\n");
        try
        {
            // The constructor is non-public, so Activator is passed true; a new instance is needed
            // to read the file just written.
            var table = (Noodle)Activator.CreateInstance(typeof(Noodle), true);
            Assert.Equal(2, table.num());
            Assert.Equal("Plain, \"Yang Chun\" Noodles", table.get(1, "NameEN"));
            Assert.Equal(26, table.getInt(1, "Price"));
        }
        finally { File.Delete(file); }
        // With the file gone, a new instance falls back to the 32 built-in rows.
        Assert.Equal(32, ((Noodle)Activator.CreateInstance(typeof(Noodle), true)).num());
    }
}
