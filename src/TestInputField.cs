/*
 * An empty MonoBehaviour with no fields or behavior of its own.
 */
using UnityEngine;

namespace Issues
{

	public class TestInputField : MonoBehaviour
	{
	}
}
