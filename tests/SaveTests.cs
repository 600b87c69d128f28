using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests : TestBase
{
    [Fact]
    public void NewSaveOpensLevelOneAndFinishingALevelIsKept()
    {
        // A new save, as the first run builds it on empty PlayerPrefs.
        var save = new SaveDataManager();
        save.loadCompleteTasks();
        Dictionary<int, ShopitemModel> furniture = save.loadCurrentFurniture();

        Assert.Equal(new List<int> { 0 }, save.completeTasksList);
        Assert.Equal(900000, SaveDataManager.Gold);
        Assert.Null(furniture[3]);
        foreach (int type in new[] { 1, 2, 4, 5, 6 })
        {
            int lowest = ModelManager.Instance.shopitemModelList.Where(m => m.FurnitureType == type).Min(m => m.ID);
            Assert.Equal(lowest, furniture[type].ID);
        }

        Assert.True(save.OnFinishTask(1, 2, 150));
        Assert.Equal(new List<int> { 2, 0 }, save.completeTasksList);
        Assert.Equal(150, save.GetTaskHighScoreByID(1));
        Assert.Equal("[2,0]", PlayerPrefs.GetString(StaticDataManager.CompleteTasksKey));
        Assert.Equal("[150,0]", PlayerPrefs.GetString(StaticDataManager.CompleteTaskHighestScore));

        // A lower score keeps the high score; the next run reads the save back.
        Assert.False(save.OnFinishTask(1, 1, 100));
        var next = new SaveDataManager();
        next.loadCompleteTasks();
        Assert.Equal(new List<int> { 2, 0 }, next.completeTasksList);
        Assert.Equal(150, next.GetTaskHighScoreByID(1));
        Assert.Equal(furniture[1].ID, next.loadCurrentFurniture()[1].ID);
        Assert.Equal(furniture[1]._Name, next.currentFurnitureDictionary[1]._Name);
    }

    [Fact]
    public void PaidLevelsStayShutUntilBought()
    {
        var save = new SaveDataManager();
        save.loadCompleteTasks();
        save.UnLock40Task();
        Assert.Equal(40, save.NewestPayedTask);
        save.OnFinishTask(40, 1, 300);
        Assert.Equal(40, save.completeTasksList.Count);
        save.NewestPayedTask = 45;
        save.OnFinishTask(40, 2, 300);
        Assert.Equal(41, save.completeTasksList.Count);
        Assert.Equal("End", PlayerPrefs.GetString(StaticDataManager.FirstGuideShowed));
    }
}
