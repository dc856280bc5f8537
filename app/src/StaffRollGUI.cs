/*
 * Plays the staff roll by spawning one row object per entry of StaffRollDataHolder, in order and
 * timed on a frame counter. Each update advances CurrentFrame by elapsed seconds times base fps
 * times PlaySpeed. Once the frames since the last spawn reach CurrentFrameGap, the next row is
 * spawned. The gap is read from FrameGapTable, indexed by the type of the row just spawned and the
 * type of the next entry. isFinished is set when the list is exhausted and LastRowGUI is null, or
 * when the player confirms skipping in the pause dialog.
 */
using via.attribute;
using app.cutin;

namespace app
{
	public class StaffRollGUI : MenuBase
	{
		//プロパティ（スタッフロール終了してるか）
		public bool isFinished { get; set; } = false;

		//フィールド（再生速度）
		[DataMember, DescriptionAttribute("再生速度")]
		private float PlaySpeed = 1.0f;

		//フィールド（スタッフロールデータ）
		[DataMember]
		private StaffRollDataHolder StaffRollDataHolder = new StaffRollDataHolder();

		//フィールド（RowGUI用 Prefab）
		[DataMember]
		private via.Prefab StaffRollRowGUIPrefab = new via.Prefab();

		//フィールド（次のRowと今のRowのタイプの組み合わせでのずらす量（フレーム単位））
		private uint[,] FrameGapTable = new uint[4, 4];
		/// <summary>
		/// Index of the next entry to spawn; getFrameGap also reads it to look ahead at the
		/// following entry's type.
		/// </summary>
		private int CurrentIndex = 0;
		private float CurrentFrame = 0.0f;
		private StaffRollRowGUI LastRowGUI = null;
		private StaffRollData LastRowData = null;
		private float LastRowFrame = 0.0f;
		/// <summary>
		/// Frames to wait after the last spawn; a value of 0 lets the check pass on the next
		/// update.
		/// </summary>
		private uint CurrentFrameGap = 0;
		private CutinHandle2Choice SkipHandle = null;

		protected override void onAwake()
		{
			base.onAwake();

			NoFadeInWhenAlreadyOpen = true;
		}
		protected override void onOpen()
		{
			setSegment(GUISegmentOrder.StaffRollBG);

			// Reset so the first update spawns the first row at once, since 0 - 0 >= 0.
			CurrentIndex = 0;
			CurrentFrame = 0.0f;
			LastRowFrame = 0.0f;
			CurrentFrameGap = 0;

			LastRowData = null;

			{
				//前のタイプから次のタイプまでのフレーム間隔
				FrameGapTable[(int)StaffRollData.Type.Company, (int)StaffRollData.Type.Job] = 76;
				// Pairs not set here, such as Company to Company or Company to Name, stay 0, so
				// their next row spawns on the following update; type values must stay below 4 to
				// fit the table.
				FrameGapTable[(int)StaffRollData.Type.Job, (int)StaffRollData.Type.Name] = 68;
				FrameGapTable[(int)StaffRollData.Type.Job, (int)StaffRollData.Type.Job] = 68;
				FrameGapTable[(int)StaffRollData.Type.Job, (int)StaffRollData.Type.Company] = 115;
				FrameGapTable[(int)StaffRollData.Type.Name, (int)StaffRollData.Type.Company] = 115;
				FrameGapTable[(int)StaffRollData.Type.Name, (int)StaffRollData.Type.Job] = 68;
				FrameGapTable[(int)StaffRollData.Type.Name, (int)StaffRollData.Type.Name] = 43;
			}

			isFinished = false;
		}

		protected override void onOpenUpdate()
		{
			updateSkipMenu();

			//スタッフロールデータが最後の場合でLastRowGUIがnull（＝スタッフロールデータがもうない）
			if ((CurrentIndex >= StaffRollDataHolder.StaffRollDataList.Count) && (LastRowGUI == null))
			{
				isFinished = true;
			}

			// The overshoot past the gap is handed to the new row as a starting frame. For
			// example, at frame 70.5 with the last spawn at 0 and a gap of 68, the row starts at
			// frame 2.5. The next gap is then measured from the current frame.
			if (CurrentFrame - LastRowFrame >= CurrentFrameGap)
			{
				//次のRowを生成
				createNextRow(CurrentFrame - LastRowFrame - CurrentFrameGap);
				//さっき生成したRowの最初のフレームを記録しておく
				LastRowFrame = CurrentFrame;
			}

			// Converting seconds to frames at the base rate keeps row spacing independent of the
			// actual frame rate; PlaySpeed scales both this counter and each row's animation.
			CurrentFrame += via.Application.ElapsedSecond * via.Application.BaseFps * PlaySpeed;
		}

		protected override void onClose()
		{
			//スタッフロール生成したやつを全部削除
			base.onClose();

			// Destroys every child of this object, including the spawned rows, so a reopened roll
			// starts with nothing on screen.
			foreach (var rowGUISource in GameObject.Transform.Children)
			{
				via.GameObject.destroy(rowGUISource.GameObject);
			}
		}

		private void createNextRow(float elapsedFrame)
		{
			if (CurrentIndex >= StaffRollDataHolder.StaffRollDataList.Count)
			{
				return;
			}

			// Parenting each row under this object is what lets onClose find and destroy it.
			var rowGUI = StaffRollRowGUIPrefab.instantiate(via.vec3.Zero);
			rowGUI.Transform.Parent = GameObject.Transform;

			var rowData = StaffRollDataHolder.StaffRollDataList[CurrentIndex];
			CurrentIndex++;

			LastRowGUI = rowGUI.getComponent<StaffRollRowGUI>();
			LastRowGUI.setupData(rowData, elapsedFrame, PlaySpeed);

			LastRowData = rowData;
			// Read after CurrentIndex has advanced, so it pairs this row's type with the next
			// entry's type; after the last entry it returns 0.
			CurrentFrameGap = getFrameGap();
		}

		private uint getFrameGap()
		{
			if (LastRowData == null)
			{
				return 0;
			}

			if (CurrentIndex >= StaffRollDataHolder.StaffRollDataList.Count)
			{
				return 0;
			}

			var rowData = StaffRollDataHolder.StaffRollDataList[CurrentIndex];

			return FrameGapTable[(int)LastRowData.DataType, (int)rowData.DataType];
		}

		//スキップ処理
		private void updateSkipMenu()
		{
			if (SkipHandle == null)
			{
				//ポーズコマンドが押されたら確認選択肢表示
				if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Pause, true))
				{
					SkipHandle = SingletonBehavior<MenuManager>.Instance.openCutinYesNo(via.gui.MsgID.Menu_Skip, false);
				}
			}
			else
			{
				// The dialog is polled until it closes; Select1 confirms the skip and Select2
				// dismisses it, and only after either can Pause open it again.
				if (SkipHandle.MenuHandle.isClosed())
				{
					if (SkipHandle.Result == CutinHandle2Choice.ResultDef.Select1)
					{
						//スキップ
						isFinished = true;
						SkipHandle = null;
					}
					else if (SkipHandle.Result == CutinHandle2Choice.ResultDef.Select2)
					{
						//選択肢閉じた
						SkipHandle = null;
					}
				}
			}
		}
	}
}
