// Stand-in for the Spine runtime (spine-csharp and old spine-unity's SkeletonAnimation): animation
// names, loops and time only; no bones, no rendering. An animation lasts 1 s unless the host gives
// its skeleton data another duration.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public enum EventType
	{
		Start,
		End,
		Complete,
		Event
	}

	public class Skin
	{
		public string Name;
	}

	public class SkeletonData
	{
		public List<string> skins = new List<string>();
		public Dictionary<string, float> durations = new Dictionary<string, float>();

		public Skin FindSkin(string skinName)
		{
			return skins.Contains(skinName) ? new Skin { Name = skinName } : null;
		}
	}

	public class Skeleton
	{
		public SkeletonData data = new SkeletonData();
		public Skin skin;

		/// <summary>
		/// Empty in this stub; Spine's runtime resets bones and slots to the setup pose.
		/// </summary>
		public void SetToSetupPose()
		{
		}

		public void SetSkin(string skinName)
		{
			// A missing skin gives null here; Spine throws.
			skin = data.FindSkin(skinName);
		}
	}

	public class Animation
	{
		public string Name;
		public float Duration;
	}

	public class TrackEntry
	{
		public Animation Animation;
		public bool Loop;
		public float Time;

		// True once one full pass has played, looping or not.
		public bool IsComplete()
		{
			return Time >= Animation.Duration;
		}
	}

	public class AnimationState
	{
		private readonly SkeletonData data;
		private readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

		public AnimationState(SkeletonData data)
		{
			this.data = data;
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			float duration;
			// Unknown animation names last 1 s here; the Spine runtime throws ArgumentException.
			if (!data.durations.TryGetValue(animationName, out duration))
				duration = 1f;
			TrackEntry entry = new TrackEntry { Animation = new Animation { Name = animationName, Duration = duration }, Loop = loop };
			tracks[trackIndex] = entry;
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			TrackEntry entry;
			return tracks.TryGetValue(trackIndex, out entry) ? entry : null;
		}

		public void Update(float delta)
		{
			foreach (TrackEntry entry in tracks.Values)
				entry.Time += delta;
		}
	}
}

public class SkeletonAnimation : MonoBehaviour
{
	public Spine.Skeleton skeleton = new Spine.Skeleton();
	public Spine.AnimationState state;
	public float timeScale = 1f;

	public SkeletonAnimation()
	{
		state = new Spine.AnimationState(skeleton.data);
	}

	void Update()
	{
		state.Update(Time.deltaTime * timeScale);
	}
}
