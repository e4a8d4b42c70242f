/*
 * Tracks the player's progress on two level tracks, TiaoZhan and XiuLian, and keeps per-template
 * collection counters for DianGu words. LoadData copies the saved role record into fields and
 * advances levels or clears counters when SystemTimeManager.IsMaxSecondTime accepts the stored
 * timestamps. It then writes them back through SaveData and requests the level data it will need.
 * Level data arrive asynchronously from downloaded JSON into two caches keyed by level, and
 * CurrentIdiomData or CurrentIdiomXiuLianData is set, and the caller's action run, only once the
 * requested level is cached. The grid helpers all read CurrentIdiomData, so one of those loads
 * must have completed with an action before they are called. Three reward pickers share the same
 * weighted random draw over table rows.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
	public class IdiomActivity
	{
		/// <summary>
		/// Raw challenge counter; it only grows, and DataLevel folds it into the range of levels
		/// that exist.
		/// </summary>
		public int TiaoZhanLevel;
		public long PreTiaoZhanTime;
		public long TiaoZhanUseTime;
		public int TiaoZhanTimes;
		public int TiaoZhanTiShiTimes;
		public int XiuLianLevel;
		public long PreXiuLianTime;
		public int XiuLianTimes;
		public int XiuLianUseTime;
		public IdiomDianGuCollectionSerializableDictionary IdiomDianGuDictionary;
		/// <summary>
		/// Cache of challenge levels keyed by their data level; one downloaded file fills many
		/// entries at once.
		/// </summary>
		public Dictionary<int, IdiomData> TiaoZhanIdiomDatas = new Dictionary<int, IdiomData>();
		/// <summary>
		/// Cache of training levels keyed by level, one downloaded file per level.
		/// </summary>
		public Dictionary<int, IdiomXiuLianLevelData> XiuLianIdiomDatas = new Dictionary<int, IdiomXiuLianLevelData>();
		public IdiomData CurrentIdiomData;
		public IdiomXiuLianLevelData CurrentIdiomXiuLianData;
		public int WordMaxLengthOfSide;
		public int IdiomWordCount;
		public bool IsActivityBackOpen = true;
		public long TiaoZhanUseTimeXianShi;
		public const int IdiomDianGuWordItemId = 7;
		public int XiuLianTotal = 150;
		public int RandomLevel = 0;
		public bool IsHaveBox;
		public bool IsGetWord;

		/// <summary>
		/// Wraps the counter into 1..MaxTiaoZhanLevelCount, e.g. with a max of 500, counter 499
		/// gives 500 and counter 500 starts again at 1.
		/// </summary>
		public int DataLevel
		{
			get { return TiaoZhanLevel % ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxTiaoZhanLevelCount + 1; }
		}

		/// <summary>
		/// Past the last configured training level the track replays randomly chosen levels, so the
		/// stored RandomLevel is used instead.
		/// </summary>
		public int XiuLianDataLevel
		{
			get
			{
				if (IsMaxXiuLianLevel)
					return RandomLevel;
				return XiuLianLevel;
			}
		}

		public bool IsMaxXiuLianLevel
		{
			get { return XiuLianLevel > ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxXiuLianLevelCount; }
		}

		//检查是否需要更新数据
		public void LoadData()
		{
			WordMaxLengthOfSide = Singleton<IdiomModel>.Instance.WordMaxLengthOfSide;
			IdiomWordCount = Singleton<IdiomModel>.Instance.IdiomWordCount;
			var roleSetting = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role;
			TiaoZhanLevel = roleSetting.TiaoZhanLevel;
			PreTiaoZhanTime = roleSetting.PreTiaoZhanTime;
			TiaoZhanUseTime = roleSetting.TiaoZhanUseTime;
			TiaoZhanTimes = roleSetting.TiaoZhanTimes;
			TiaoZhanTiShiTimes = roleSetting.TiaoZhanTiShiTimes;

			// Clamped so a fresh record with zero still starts at level 1; RandomLevel below is
			// clamped the same way.
			XiuLianLevel = Mathf.Max(1, roleSetting.XiuLianLevel);
			PreXiuLianTime = roleSetting.PreXiuLianTime;
			XiuLianTimes = roleSetting.XiuLianTimes;
			XiuLianUseTime = roleSetting.XiuLianUseTime;
			IdiomDianGuDictionary = roleSetting.IdiomDianGuDictionary;
			RandomLevel = Math.Max(1, roleSetting.XiuLianRandomLevel);
			// A nonzero use time with a timestamp that IsMaxSecondTime accepts moves the player on
			// one level and clears the use time.
			if (TiaoZhanUseTime != 0 && PreTiaoZhanTime != 0 &&
			    ManagerMediator.SystemTimeManager.IsMaxSecondTime(PreTiaoZhanTime))
			{
				TiaoZhanUseTime = 0;
				TiaoZhanLevel++;
			}

			// This must run after the check above, because it overwrites PreTiaoZhanTime with the
			// current server time and the level check would then no longer fire.
			if (ManagerMediator.SystemTimeManager.IsMaxSecondTime(PreTiaoZhanTime))
			{
				TiaoZhanTiShiTimes = 0;
				TiaoZhanTimes = 0;
				PreTiaoZhanTime = ManagerMediator.SystemTimeManager.ServerTime;
			}

			if (XiuLianUseTime != 0 && PreXiuLianTime != 0 &&
			    ManagerMediator.SystemTimeManager.IsMaxSecondTime(PreXiuLianTime))
			{
				XiuLianUseTime = 0;
				XiuLianLevel++;
			}

			if (ManagerMediator.SystemTimeManager.IsMaxSecondTime(PreXiuLianTime))
			{
				XiuLianTimes = 0;
				PreXiuLianTime = ManagerMediator.SystemTimeManager.ServerTime;
			}

			// Saved before preloading so the advanced levels and cleared counters are stored even
			// if the downloads never finish.
			SaveData();
			PreloadIdiomData(DataLevel);
			PreloadIdiomXiuLianData(XiuLianDataLevel);
		}

		/// <summary>
		/// Copies every progress field back into the role record and saves it; the DianGu
		/// collection is written separately by its own setters.
		/// </summary>
		public void SaveData()
		{
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.TiaoZhanLevel = TiaoZhanLevel;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.PreTiaoZhanTime = PreTiaoZhanTime;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.TiaoZhanUseTime = TiaoZhanUseTime;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.TiaoZhanTiShiTimes = TiaoZhanTiShiTimes;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.TiaoZhanTimes = TiaoZhanTimes;

			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.XiuLianLevel = XiuLianLevel;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.PreXiuLianTime = PreXiuLianTime;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.XiuLianTimes = XiuLianTimes;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.XiuLianUseTime = XiuLianUseTime;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.XiuLianRandomLevel = RandomLevel;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
		}

		public void PreloadIdiomData(int level)
		{
			// A null action only fills the cache and leaves CurrentIdiomData untouched.
			SetIdiomDataByTiaoZhanLevel(level, null);
		}

		public void CurrentLevel(Action action)
		{
			// For a counter below the max level count, TiaoZhanLevel + 1 equals DataLevel, e.g.
			// counter 4 gives key 5 in both.
			if (!TiaoZhanIdiomDatas.ContainsKey(TiaoZhanLevel + 1))
				PreloadIdiomData(TiaoZhanLevel + 1);
			SetIdiomDataByTiaoZhanLevel(DataLevel, action);
		}

		/// <summary>
		/// Completes either at once from the cache or later in the download callback; if the file
		/// lacks the level, the error is logged and the action never runs.
		/// </summary>
		public void SetIdiomDataByTiaoZhanLevel(int level, Action action)
		{
			//如果已经存在数据则不重新读取了
			if (TiaoZhanIdiomDatas.ContainsKey(level))
			{
				if (action != null)
				{
					CurrentIdiomData = TiaoZhanIdiomDatas[level];
					action();
				}

				SetIdiomExplain(level);
			}
			else
			{
				// Levels are split across files of EachFileLevelCount each, e.g. with 100 per
				// file, level 250 gives (249 / 100) + 1 = file 3.
				int dataFileIndex = (level - 1) / ManagerMediator.ConfigManager.IdiomConstantsConfig.EachFileLevelCount + 1;
				string path = string.Format(PathUtils.IdiomTiaoZhanCDNFilePath, dataFileIndex);
				ManagerMediator.HttpManager.DownloadFile(path, delegate(string str)
				{
					IdiomLevelData data = JsonUtility.FromJson<IdiomLevelData>(str);
					for (int j = 0; j < data.IdiomDatas.Count; j++)
					{
						// Keys already cached are logged and skipped, so a second download of the
						// same file leaves existing entries and their state intact.
						if (TiaoZhanIdiomDatas.ContainsKey(data.IdiomDatas[j].Level))
							LogManager.LogError("IdiomDatas already exist key: ", data.IdiomDatas[j].Level);
						else
						{
							data.IdiomDatas[j].Init();
							TiaoZhanIdiomDatas.Add(data.IdiomDatas[j].Level, data.IdiomDatas[j]);
						}
					}

					if (!TiaoZhanIdiomDatas.ContainsKey(level))
					{
						LogManager.LogError("IdiomDatas don`t Level : ", level);
						return;
					}

					if (action != null)
					{
						CurrentIdiomData = TiaoZhanIdiomDatas[level];
						action();
					}

					SetIdiomExplain(level);
				});
			}
		}

		/// <summary>
		/// Explanations live in a separate per-level file and are fetched once; the method does
		/// nothing until the level itself is cached.
		/// </summary>
		public void SetIdiomExplain(int level)
		{
			if (!TiaoZhanIdiomDatas.ContainsKey(level))
				return;
			if (TiaoZhanIdiomDatas[level].IdiomExplainLevelData != null)
				return;
			string path = string.Format(PathUtils.IdiomTiaoZhanExplainCDNFilePath, level);
			ManagerMediator.HttpManager.DownloadFile(path,
				str => { TiaoZhanIdiomDatas[level].IdiomExplainLevelData = JsonUtility.FromJson<IdiomExplainLevelData>(str); });
		}

		//获取下一个要填写的答案对应的索引
		public int GetNextAnswerIndex(List<int> indexs)
		{
			// First tries each given cell in order, returning the nearest open answer cell next to
			// the first one that has any.
			int result = -1;

			if (indexs != null)
			{
				for (int i = 0; i < indexs.Count; i++)
				{
					IdiomWord word = CurrentIdiomData.IdiomWords[indexs[i]];
					result = GetFirstAnswerIndex(word.X, word.Y);
					if (result != -1)
						break;
				}
			}

			//如果索引无效或者没有点，则获取游戏中的
			if (indexs == null || result == -1)
			{
				// minX keeping its start value WordMaxLengthOfSide means nothing has been picked
				// yet, so the first unfinished answer cell is taken; later a non-sign cell with a
				// smaller X + Y replaces it, as does any non-sign cell when the current pick is a
				// sign word.
				int minX = WordMaxLengthOfSide;
				int minY = WordMaxLengthOfSide;
				for (int i = 0; i < CurrentIdiomData.Answers.Count; i++)
				{
					int answerIndex = CurrentIdiomData.Answers[i];
					IdiomWord word = CurrentIdiomData.GetIdiomWord(answerIndex);
					if (word != null && !word.IsDone)
					{
						if (minX == WordMaxLengthOfSide || //还没设置过值
						    (word.X + word.Y < (minX + minY) && //纵坐标之和< 将要索引到的两个坐标之和
						     !word.IsSignWord || CurrentIdiomData.IdiomWords[result].IsSignWord && !word.IsSignWord))
						{
							minX = word.X;
							minY = word.Y;
							result = answerIndex;
						}
					}
				}
			}

			return result;
		}

		//判断是否都填充了字
		public bool IsAllFull()
		{
			// Side effect: IsAllSign ends true only when every answer cell is used; an empty
			// answer list also counts as full.
			IsAllSign = false;
			for (int i = 0; i < CurrentIdiomData.Answers.Count; i++)
			{
				int answerIndex = CurrentIdiomData.Answers[i];
				IdiomWord word = CurrentIdiomData.GetIdiomWord(answerIndex);
				if (word != null && !word.IsUsed)
				{
					return false;
				}
			}

			IsAllSign = true;
			return true;
		}

		//判断是否都答对了
		public bool IsAllRight()
		{
			// A cell passes when it is either done or right, so prefilled cells never make this
			// false.
			for (int i = 0; i < CurrentIdiomData.IdiomWords.Count; i++)
			{
				IdiomWord word = CurrentIdiomData.IdiomWords[i];
				if (!word.IsDone && !word.IsRight)
				{
					return false;
				}
			}

			return true;
		}

		//根据给定位置获取最近的空格
		public int GetFirstAnswerIndex(int x, int y)
		{
			// The leftward scan keeps overwriting, so it ends on the farthest answer cell before a
			// gap; the rightward scan keeps the nearest one that is not done.
			int resultOfHorizontal = -1;

			int newIndex;
			if (x > 0)
			{
				for (int i = Math.Max(0, x - IdiomWordCount - 1), j = x - 1; j >= i; j--)
				{
					newIndex = GetIdiomWordIndexByCoordinate(j, y);
					// A -1 index means no cell there, which ends the contiguous run.
					if (newIndex == -1)
						break;
					IdiomWord word = CurrentIdiomData.IdiomWords[newIndex];
					if (CurrentIdiomData.IsAnswer(newIndex) && !word.IsSignWord)
					{
						resultOfHorizontal = newIndex;
					}
				}
			}

			if (resultOfHorizontal == -1)
			{
				for (int i = Math.Min(WordMaxLengthOfSide - 1, x + IdiomWordCount - 1), j = x + 1; j <= i; j++)
				{
					newIndex = GetIdiomWordIndexByCoordinate(j, y);
					if (newIndex == -1)
						break;
					IdiomWord word = CurrentIdiomData.IdiomWords[newIndex];
					if (!word.IsSignWord && CurrentIdiomData.IsAnswer(newIndex) && !word.IsDone)
					{
						if (resultOfHorizontal == -1)
							resultOfHorizontal = newIndex;
					}
				}
			}

			int resultOfVertical = -1;
			if (y > 0)
			{
				if (resultOfVertical == -1)
				{
					for (int i = Math.Max(0, y - IdiomWordCount - 1), j = y - 1; j >= i; j--)
					{
						newIndex = GetIdiomWordIndexByCoordinate(x, j);
						if (newIndex == -1)
							break;
						IdiomWord word = CurrentIdiomData.IdiomWords[newIndex];
						if (CurrentIdiomData.IsAnswer(newIndex) && !word.IsSignWord)
						{
							resultOfVertical = newIndex;
						}
					}
				}
			}

			if (resultOfVertical == -1)
			{
				for (int i = Math.Min(WordMaxLengthOfSide - 1, y + IdiomWordCount - 1), j = y + 1; j <= i; j++)
				{
					newIndex = GetIdiomWordIndexByCoordinate(x, j);
					if (newIndex == -1)
						break;
					IdiomWord word = CurrentIdiomData.IdiomWords[newIndex];
					if (!word.IsSignWord && CurrentIdiomData.IsAnswer(newIndex) && !word.IsDone)
					{
						if (resultOfVertical == -1)
							resultOfVertical = newIndex;
					}
				}
			}

			if (resultOfVertical != -1 && resultOfHorizontal != -1)
			{
				// The vertical result wins when the horizontal one lies at or before the cell in its
				// row and the vertical one at or after it in its column.
				if (CurrentIdiomData.IdiomWords[resultOfHorizontal].X <= x && CurrentIdiomData.IdiomWords[resultOfVertical].Y >= y)
				{
					return resultOfVertical;
				}

				return resultOfHorizontal;
			}

			if (resultOfHorizontal == -1)
				return resultOfVertical;

			return resultOfHorizontal;
		}

		//根据给定索引获取该索引同组的索引集合
		public List<int> GetIdiomIndexs(int index, bool isHorizontal)
		{
			// Collects the cell and its neighbours along one axis, nearest first leftward or
			// upward, then the other side, e.g. with four-word groups, cells at x 0..3 and index
			// at x 2 gives the order 2, 1, 0, 3.
			IdiomWord word = CurrentIdiomData.GetIdiomWord(index);

			if (word == null)
				return null;

			List<int> result = new List<int>();
			result.Add(index);
			int x = word.X;
			int y = word.Y;
			if (isHorizontal)
			{
				//横着往左找，不足三个数据
				if (x > 0)
				{
					for (int i = Math.Max(0, x - IdiomWordCount - 1), j = x - 1; j >= i; j--)
					{
						int newIndex = GetIdiomWordIndexByCoordinate(j, y);
						if (newIndex == -1)
							break;
						result.Add(newIndex);
					}
				}

				//横着往右找，不足两个数据
				if (result.Count < IdiomWordCount)
				{
					for (int i = Math.Min(WordMaxLengthOfSide - 1, x + IdiomWordCount - 1), j = x + 1; j <= i; j++)
					{
						int newIndex = GetIdiomWordIndexByCoordinate(j, y);
						if (newIndex == -1)
							break;
						result.Add(newIndex);
					}
				}
			}
			else
			{
				//竖着往上找，不足三个数据
				if (y > 0)
				{
					for (int i = Math.Max(0, y - IdiomWordCount - 1), j = y - 1; j >= i; j--)
					{
						int newIndex = GetIdiomWordIndexByCoordinate(x, j);
						if (newIndex == -1)
							break;
						result.Add(newIndex);
					}
				}

				//竖着往下找，不足两个数据
				if (result.Count < IdiomWordCount)
				{
					for (int i = Math.Min(WordMaxLengthOfSide - 1, y + IdiomWordCount - 1), j = y + 1; j <= i; j++)
					{
						int newIndex = GetIdiomWordIndexByCoordinate(x, j);
						if (newIndex == -1)
							break;
						result.Add(newIndex);
					}
				}
			}

			// Runs of any other length, including ones spanning two groups, yield null rather than
			// a partial list.
			if (result.Count != IdiomWordCount)
				return null;
			return result;
		}

		//根据给定位置获取该位置的索引
		public int GetIdiomWordIndexByCoordinate(int x, int y)
		{
			if (x < 0 || x >= WordMaxLengthOfSide || y < 0 || y >= WordMaxLengthOfSide)
			{
				LogManager.LogErrorFormat("Coordinate out rang: x:{0} y:{1}", x, y);
				return -1;
			}

			for (int i = 0; i < CurrentIdiomData.IdiomWords.Count; i++)
			{
				if (CurrentIdiomData.IdiomWords[i].X == x && CurrentIdiomData.IdiomWords[i].Y == y)
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Set only by IsAllFull.
		/// </summary>
		public bool IsAllSign = false;

		//获取所有有效的成语组，并且按照左上-右下-寻址的方式进行排序
		public List<List<int>> GetSortIndexsLeftUpToRightDown()
		{
			List<List<int>> result = new List<List<int>>();
			// Groups cells by anti-diagonal X + Y, so a side of 9 visits sums 0 through 16; empty
			// diagonals are dropped and cells keep IdiomWords order.
			for (int i = (WordMaxLengthOfSide - 1) * 2, j = 0; j <= i; j++)
			{
				List<int> indexs = new List<int>();
				for (int k = 0; k < CurrentIdiomData.IdiomWords.Count; k++)
				{
					IdiomWord word = CurrentIdiomData.IdiomWords[k];
					if (word.X + word.Y == j)
					{
						indexs.Add(k);
					}
				}

				if (indexs.Count > 0)
					result.Add(indexs);
			}

			return result;
		}

		//获取有效并且没有未提示点的成语组，并且按照左上-右下-寻找的方式进行排序
		public List<List<int>> GetSortNotHintIndexsLeftUpToRightDown()
		{
			List<List<int>> result = new List<List<int>>();
			for (int i = (WordMaxLengthOfSide - 1) * 2, j = 0; j <= i; j++)
			{
				List<int> indexs = new List<int>();
				for (int k = 0; k < CurrentIdiomData.IdiomWords.Count; k++)
				{
					IdiomWord word = CurrentIdiomData.IdiomWords[k];
					// Same grouping as above, leaving out cells already marked IsHint.
					if (!word.IsHint && word.X + word.Y == j)
					{
						indexs.Add(k);
					}
				}

				if (indexs.Count > 0)
					result.Add(indexs);
			}

			return result;
		}

		//成语状态
		public IdiomState GetIdiomState(List<int> indexs)
		{
			// Only ever clears flags, so a group with no unfinished answer cells returns whatever
			// IdiomState starts with; sign words can clear IsRight but not IsDone.
			IdiomState state = new IdiomState();
			for (int i = 0; i < indexs.Count; i++)
			{
				IdiomWord word = CurrentIdiomData.GetIdiomWord(indexs[i]);
				//添加非空白砖块判断True
				if (CurrentIdiomData.IsAnswer(indexs[i])
				    && !word.IsDone)
				{
					//添加携带字判断True
					if (!word.IsSignWord)
					{
						state.IsDone = false;
					}

					if (!word.IsRight)
					{
						state.IsRight = false;
					}
				}
			}

			return state;
		}


		public int GetTiaoZhanRewardTemplateId()
		{
			int result = -1;
			int weightTotal = TableTemplateTiaoZhan.WeightTotal;

			// Weighted draw: a random value in [0, WeightTotal) is matched against the running sum
			// of positive weights, e.g. weights 3, 0, 5 with draw 4 skip the first row (3 is not
			// above 4) and the zero row and pick the third (8 > 4). It repeats until a row with
			// positive weight is chosen.
			while (result == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateTiaoZhan>(result).Weight <= 0)
			{
				int random = UnityEngine.Random.Range(0, weightTotal);
				int weight = 0;
				bool isDone = false;
				ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateTiaoZhan>(tableRow =>
					{
						if (tableRow.Weight <= 0)
							return;
						weight += tableRow.Weight;
						// The foreach cannot stop early, so isDone keeps later rows from
						// overwriting the pick.
						if (!isDone && weight > random)
						{
							result = tableRow.TemplateId;
							isDone = true;
						}
					}
				);
			}

			return result;
		}

		//获取随机点读汉字模板
		public TableTemplateDianGuWord GetIdiomDianGuWord()
		{
			List<TableTemplateDianGuWord> list = TableTemplateDianGuWord.IdiomDianGuList;
			// The int overload of Random.Range excludes its upper bound, so every list entry is
			// reachable and the index stays in range.
			int index = UnityEngine.Random.Range(0, list.Count);
			return list[index];
		}


		/// <summary>
		/// Creates the entry on first use with one zero counter per character of the template's
		/// Idiom, then counts the word at index.
		/// </summary>
		public void SetIdiomDianGuDictionary(TableTemplateDianGuWord template, int index)
		{
			var dic = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary;
			var id = template.TemplateId;
			if (!dic.ContainsKey(id))
			{
				var list = new List<int>();
				for (var i = 0; i < template.Idiom.Length; i++)
				{
					list.Add(0);
				}

				dic.Add(id, new RoleSetting.IdiomDianGuData(list));
			}

			dic[id].WordNums[index] = dic[id].WordNums[index] + 1;
			// Marked collected once every counter is positive; after that the flag is not
			// recomputed here.
			if (!dic[id].IsCollected)
			{
				bool isCollected = true;
				foreach (var d in dic[id].WordNums)
				{
					if (d <= 0)
					{
						isCollected = false;
						break;
					}
				}

				dic[id].IsCollected = isCollected;
			}

			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary = dic;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
		}

		/// <summary>
		/// Does nothing for a template with no entry yet.
		/// </summary>
		public void SetIdiomDianGuDictionaryFirstGet(TableTemplateDianGuWord template)
		{
			var dic = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary;
			var id = template.TemplateId;
			if (!dic.ContainsKey(id))
			{
				return;
			}

			dic[id].IsFirstGet = false;

			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary = dic;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
		}

		public void SetIdiomDianGuDictionaryFirstGetReward(TableTemplateDianGuWord template)
		{
			var dic = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary;
			var id = template.TemplateId;
			if (!dic.ContainsKey(id))
			{
				return;
			}

			dic[id].IsFirstReward = false;

			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary = dic;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
		}

		/// <summary>
		/// Takes one from each counter, as when a full set is spent; IsCollected is left as it was.
		/// </summary>
		public void SetIdiomDianGuDictionaryWordNum(TableTemplateDianGuWord template)
		{
			var dic = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary;
			var id = template.TemplateId;
			if (!dic.ContainsKey(id))
			{
				return;
			}

			for (int i = 0; i < dic[id].WordNums.Count; i++)
			{
				dic[id].WordNums[i] -= 1;
			}

			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary = dic;
			UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
		}

		/// <summary>
		/// Same weighted draw as the challenge reward, over the XiuLian table.
		/// </summary>
		public int GetXiuLianRewardTemplateId()
		{
			int result = -1;
			int weightTotal = TableTemplateXiuLian.WeightTotal;

			while (result == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateXiuLian>(result).Weight <= 0)
			{
				int random = UnityEngine.Random.Range(0, weightTotal);
				int weight = 0;
				bool isDone = false;
				ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateXiuLian>(tableRow =>
					{
						if (tableRow.Weight <= 0)
							return;
						weight += tableRow.Weight;
						if (!isDone && weight > random)
						{
							result = tableRow.TemplateId;
							isDone = true;
						}
					}
				);
			}

			return result;
		}

		/// <summary>
		/// 修炼关游戏数据
		/// </summary>
		public void PreloadIdiomXiuLianData(int level)
		{
			SetIdiomDataByXiuLianLevel(level, null);
		}

		/// <summary>
		/// Past the max level the current random level loads first; with no action a new random
		/// level is drawn, saved and preloaded for next time.
		/// </summary>
		public void CurrentXiuLianLevel(Action action)
		{
			if (IsMaxXiuLianLevel)
			{
				SetIdiomDataByXiuLianLevel(XiuLianDataLevel, action);
				if (action == null)
					RandomLevel = GetRandomLevel();
				SaveData();
				if (!XiuLianIdiomDatas.ContainsKey(RandomLevel))
					PreloadIdiomXiuLianData(RandomLevel);
			}
			else
			{
				// Requests the next level ahead of time so moving on can be served from the cache.
				if (!XiuLianIdiomDatas.ContainsKey(XiuLianLevel + 1))
					PreloadIdiomXiuLianData(XiuLianLevel + 1);
				SetIdiomDataByXiuLianLevel(XiuLianDataLevel, action);
				SaveData();
			}
		}

		public int GetRandomLevel()
		{
			// Draws from 1..MaxXiuLianLevelCount inclusive and redraws until it differs from the
			// level just played.
			int rLevel = UnityEngine.Random.Range(1,ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxXiuLianLevelCount + 1);
			while (rLevel == RandomLevel)
			{
				rLevel = UnityEngine.Random.Range(1,ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxXiuLianLevelCount + 1);
			}

			RandomLevel = rLevel;
			return RandomLevel;
		}

		public void SetIdiomDataByXiuLianLevel(int level, Action action)
		{
			//如果已经存在数据则不重新读取了
			if (XiuLianIdiomDatas.ContainsKey(level))
			{
				if (action != null)
				{
					CurrentIdiomXiuLianData = XiuLianIdiomDatas[level];
					action();
				}
			}
			else
			{
				string path = string.Format(PathUtils.IdiomXiuLianCDNFilePath, level);
				ManagerMediator.HttpManager.DownloadFile(path, delegate(string str)
				{
					IdiomXiuLianLevelData data = JsonUtility.FromJson<IdiomXiuLianLevelData>(str);
					for (int j = 0; j < data.IdiomDatas.Count; j++)
					{
						data.IdiomDatas[j].Init();
						// IsMaxXiuLianLevel is read when the download finishes, not when it was
						// requested, and decides whether items get ids and are sorted by them.
						if (IsMaxXiuLianLevel)
						{
							data.IdiomDatas[j].InitId();
						}
					}

					if (IsMaxXiuLianLevel)
					{
						data.IdiomDatas.Sort((a, b) => a.Id.CompareTo(b.Id));
					}

					// Stored under data.Level but read back with level, so the file's own Level
					// must match the requested one.
					if (!XiuLianIdiomDatas.ContainsKey(level))
						XiuLianIdiomDatas.Add(data.Level, data);

					if (action != null)
					{
						CurrentIdiomXiuLianData = XiuLianIdiomDatas[level];
						action();
					}
				});
			}
		}

		//修炼的头光，按照3关一组分开显示
		public string LevelGuangIcon(int level)
		{
			// Three levels share one image, e.g. levels 0..2 give Lv1 and level 7 gives Lv3; the
			// body and head icons below use the same grouping.
			return string.Format("Image_XiuLian_GuangHuan_Lv{0}", level / 3 + 1);
		}

		//修炼的身体，按照3关一组分开显示
		public string LevelBodyIcon(int level)
		{
			return string.Format("Image_XiuLian_Body_Lv{0}", level / 3 + 1);
		}

		//修炼的头，按照3关一组分开显示
		public string LevelHeadIcon(int level)
		{
			return string.Format("Image_XiuLian_Head_Lv{0}", level / 3 + 1);
		}

		public string LevelHeadBiaoQing(string biaoQing)
		{
			return string.Format("Image_XiuLian_BiaoQing_{0}", biaoQing);
		}

		#region 点读手记

		/// <summary>
		/// The default index -1 selects the small image; any other index is appended to the large
		/// image name, e.g. icon "A" with index 2 gives Image_ShouJi_DaTu_A2.
		/// </summary>
		public string DianGuIcon(string icon, int index = -1)
		{
			if (index == -1)
				return string.Format("Image_ShouJi_XiaoTu_{0}", icon);
			else
				return string.Format("Image_ShouJi_DaTu_{0}{1}", icon, index);
		}

		#endregion

		/// <summary>
		/// 点睛奖励
		/// </summary>
		/// <returns></returns>
		public int GetDianGuRewardTemplateId()
		{
			// Same weighted draw as the challenge reward, over the DianGu table.
			int result = -1;
			int weightTotal = TableTemplateDianGu.WeightTotal;
			while (result == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateDianGu>(result).Weight <= 0)
			{
				int random = UnityEngine.Random.Range(0, weightTotal);
				int weight = 0;
				bool isDone = false;
				ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateDianGu>(tableRow =>
					{
						if (tableRow.Weight <= 0)
							return;
						weight += tableRow.Weight;
						if (!isDone && weight > random)
						{
							result = tableRow.TemplateId;
							isDone = true;
						}
					}
				);
			}

			return result;
		}
	}
}
