/*
 * Builds the task list and ID-keyed task dictionary from the Tasks table obtained through
 * dataManage. Each row becomes a TasksModel in table order. Nearly every column is read as an int,
 * while NoodleID and MaterialID stay raw strings for later parsing. taskInitMaterialList stays
 * empty until parserTaskInitMaterial is called.
 */
using System.Collections.Generic;

public class TasksLoader {

	public static void load(List<TasksModel> TasksModelList, Dictionary<int, TasksModel> TasksModelDictionary)
	{
		// Clearing both collections first lets a reload replace the data. Without it, the repeated
		// IDs would make Dictionary.Add throw.
		TasksModelList.Clear();
		TasksModelDictionary.Clear();

		// The key "Tasks" must match dataManage's exact name comparison; a null result would make
		// num() throw.
		Tasks _tasks = dataManage.Instance("Tasks") as Tasks;

        int rowNum = _tasks.num();

        for (int r = 0; r < rowNum; r++)
        {
            TasksModel TasksModel = new TasksModel();
            TasksModel.ID = _tasks.getInt(r, "ID");
            TasksModel.NeedGold = _tasks.getInt(r, "NeedGold");
            TasksModel.TurnoverNeed = _tasks.getInt(r, "TurnoverNeed");
            TasksModel.Turnover = _tasks.getInt(r, "Turnover");
            TasksModel.CustomerNeed = _tasks.getInt(r, "CustomerNeed");
            TasksModel.Customer = _tasks.getInt(r, "Customer");
            TasksModel.BadNeed = _tasks.getInt(r, "BadNeed");
            TasksModel.Bad = _tasks.getInt(r, "Bad");
            TasksModel.TurnoverNeed2 = _tasks.getInt(r, "TurnoverNeed2");
            TasksModel.Turnover2 = _tasks.getInt(r, "Turnover2");
            TasksModel.CustomerNeed2 = _tasks.getInt(r, "CustomerNeed2");
            TasksModel.Customer2 = _tasks.getInt(r, "Customer2");
            TasksModel.BadNeed2 = _tasks.getInt(r, "BadNeed2");
            TasksModel.Bad2 = _tasks.getInt(r, "Bad2");
            TasksModel.TurnoverNeed3 = _tasks.getInt(r, "TurnoverNeed3");
            TasksModel.Turnover3 = _tasks.getInt(r, "Turnover3");
            TasksModel.CustomerNeed3 = _tasks.getInt(r, "CustomerNeed3");
            TasksModel.Customer3 = _tasks.getInt(r, "Customer3");
            TasksModel.BadNeed3 = _tasks.getInt(r, "BadNeed3");
            TasksModel.Bad3 = _tasks.getInt(r, "Bad3");
            TasksModel.NewNoodle = _tasks.getInt(r, "NewNoodle");
            // Kept as strings; TasksModel.parserTaskInitMaterial later splits MaterialID on '|'
            // and '_'.
            TasksModel.NoodleID = _tasks.get(r, "NoodleID");
            TasksModel.MaterialID = _tasks.get(r, "MaterialID");
            TasksModel.TaskTime = _tasks.getInt(r, "TaskTime");
            TasksModel.OrderTime = _tasks.getInt(r, "OrderTime");
            TasksModel.WaitTime = _tasks.getInt(r, "WaitTime");
            TasksModel.FastBuy = _tasks.getInt(r, "FastBuy");
            TasksModel.Proportion = _tasks.getInt(r, "Proportion");
            TasksModel.RunTime = _tasks.getInt(r, "RunTime");

			TasksModelList.Add(TasksModel);
			// A duplicate ID throws ArgumentException here, after the row has already been added
			// to the list.
			TasksModelDictionary.Add(TasksModel.ID, TasksModel);
        }
	}
}
