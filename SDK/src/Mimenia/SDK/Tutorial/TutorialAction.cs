using UnityEngine;

namespace Mimenia.SDK.Tutorial
{
	/// <summary>
	/// A stage of the tutorial: Run starts it, Complete ends it.
	/// </summary>
	public abstract class TutorialAction : MonoBehaviour
	{
		public bool IsRunning { get; private set; }
		public bool IsComplete { get; private set; }

		public void Run()
		{
			IsRunning = true;
			IsComplete = false;
			Begin();
		}

		protected abstract void Begin();

		protected virtual void End()
		{
		}

		protected void Complete()
		{
			if( !IsRunning )
				return;
			IsRunning = false;
			IsComplete = true;
			End();
		}
	}
}
