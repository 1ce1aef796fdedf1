using System;
using UnityEngine;

namespace MIVEFEN.Other.Info
{
	/// <summary>
	/// The privacy notice shown before the first ad; onClosed is raised when it closes.
	/// </summary>
	public class PrivacyPolicy : MonoBehaviour
	{
		public static event Action<bool> onClosed;

		public void Close (bool accepted) {
			gameObject.SetActive (false);
			if (onClosed != null)
				onClosed (accepted);
		}
	}
}
