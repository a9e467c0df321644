/*
 * Switches the mouse cursor between a custom texture drawn in software and the default hardware
 * cursor.
 */
using UnityEngine;

namespace Issues
{
	public class TestCursor : MonoBehaviour
	{
		[SerializeField] Texture2D cursor;

		UnityEngine.UIElements.UIDocument document;

		public void SoftwareCursor()
		{
			Cursor.SetCursor(cursor, Vector2.zero, CursorMode.ForceSoftware);
		}

		public void HardwareCursor()
		{
			Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
		}
	}
}
