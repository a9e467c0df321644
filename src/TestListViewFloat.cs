/*
 * Fills a ListViewFloat with items of varied heights at start. Each Insert call prepends three
 * more items one frame later, inside a single data source update scope, with heights raised by 11
 * on every call.
 */
using UIWidgets;
using UnityEngine;

namespace Issues
{
	public class TestListViewFloat : MonoBehaviour
	{
		[SerializeField]
		ListViewFloat ListViewFloat;

		[SerializeField]
		Canvas Canvas;

		void Start()
		{
			// Heights cluster between 230 and 268, with larger ones mixed in. Each item's text has
			// one line per started 100 units, so 772.22 gives 8 lines and 230 gives 3.
			ListViewFloat.DataSource = new ObservableList<ListViewFloatFloatItem>()
			{
				new ListViewFloatFloatItem(772.22f),
				new ListViewFloatFloatItem(230f),
				new ListViewFloatFloatItem(231f),
				new ListViewFloatFloatItem(232f),
				new ListViewFloatFloatItem(233f),
				new ListViewFloatFloatItem(234f),
				new ListViewFloatFloatItem(235f),
				new ListViewFloatFloatItem(236f),
				new ListViewFloatFloatItem(237f),
				new ListViewFloatFloatItem(238f),
				new ListViewFloatFloatItem(239f),
				new ListViewFloatFloatItem(480.45f),
				new ListViewFloatFloatItem(240f),
				new ListViewFloatFloatItem(548.54f),
				new ListViewFloatFloatItem(241f),
				new ListViewFloatFloatItem(242f),
				new ListViewFloatFloatItem(243f),
				new ListViewFloatFloatItem(244f),
				new ListViewFloatFloatItem(344.27f),
				new ListViewFloatFloatItem(245f),
				new ListViewFloatFloatItem(549.54f),
				new ListViewFloatFloatItem(246f),
				new ListViewFloatFloatItem(412.36f),
				new ListViewFloatFloatItem(247f),
				new ListViewFloatFloatItem(248f),
				new ListViewFloatFloatItem(249f),
				new ListViewFloatFloatItem(414.36f),
				new ListViewFloatFloatItem(250f),
				new ListViewFloatFloatItem(251f),
				new ListViewFloatFloatItem(252f),
				new ListViewFloatFloatItem(253f),
				new ListViewFloatFloatItem(684.73f),
				new ListViewFloatFloatItem(254f),
				new ListViewFloatFloatItem(255f),
				new ListViewFloatFloatItem(256f),
				new ListViewFloatFloatItem(257f),
				new ListViewFloatFloatItem(258f),
				new ListViewFloatFloatItem(259f),
				new ListViewFloatFloatItem(260f),
				new ListViewFloatFloatItem(752.82f),
				new ListViewFloatFloatItem(753.82f),
				new ListViewFloatFloatItem(261f),
				new ListViewFloatFloatItem(262f),
				new ListViewFloatFloatItem(263f),
				new ListViewFloatFloatItem(264f),
				new ListViewFloatFloatItem(265f),
				new ListViewFloatFloatItem(266f),
				new ListViewFloatFloatItem(267f),
				new ListViewFloatFloatItem(268f),
			};
		}
		/// <summary>
		/// Added to every inserted height and raised by 11 after each batch, so batches can be told
		/// apart.
		/// </summary>
		int offset;

		public void Insert()
		{
			// Only schedules the work; the inserts run in TestInsert on the next frame through
			// Updater.
			Updater.RunOnceNextFrame(this, TestInsert);
		}

		void TestInsert()
		{
			// The three inserts and the offset change all run inside one BeginUpdate scope, which
			// ends when the using block disposes the returned object.
			using (var updater = ListViewFloat.DataSource.BeginUpdate())
			{
				// Each insert goes to index 0, so a batch ends up ordered 300+offset, 200+offset,
				// 100+offset. The first batch gives 300, 200, 100 and the second gives 311, 211, 111.
				ListViewFloat.DataSource.Insert(0, new ListViewFloatFloatItem(100 + offset));
				ListViewFloat.DataSource.Insert(0, new ListViewFloatFloatItem(200 + offset));
				ListViewFloat.DataSource.Insert(0, new ListViewFloatFloatItem(300 + offset));
				// Raised after the inserts, so the first batch uses offset 0: heights 100, 200 and
				// 300 give 1, 2 and 3 text lines.
				offset += 11;
			}
		}
	}
}
