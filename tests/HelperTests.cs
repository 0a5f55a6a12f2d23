/*
 * Checks the CTools helpers on plain values. The assembly attribute turns off xUnit's parallel
 * runs for every test class in this assembly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HelperTests
{
	[Fact]
	public void HelpersBuildCopyPadAndSum()
	{
		Assert.Equal(new Vector3(1f, 2f, 3f), CTools.getVector3(1f, 2f, 3f));
		int[] des = new int[2];
		// The copy is made in place and cut to the destination's length, leaving {4, 5}.
		Assert.Same(des, CTools.ArrayCopy(des, new int[] { 4, 5, 6 }));
		Assert.Equal(new int[] { 4, 5 }, des);
		Assert.Equal(new float[] { 1.5f, 2.5f }, CTools.ArrayAdd(new float[] { 1f, 2f }, 0.5f));
		Bounds box = new Bounds(new Vector3(0f, 0f, 0f), new Vector3(4f, 4f, 4f));
		Assert.True(CTools.isCon(1f, -2f, box));
		Assert.False(CTools.isCon(3f, 0f, box));
		Assert.True(CTools.isCon(box, new Bounds(new Vector3(3f, 0f, 0f), new Vector3(4f, 4f, 4f))));
		Assert.False(CTools.isCon(box, new Bounds(new Vector3(5f, 0f, 0f), new Vector3(4f, 4f, 4f))));
		// Center (1, 1) with size (2, 4) becomes {min x, min y, max x, max y} = {0, -1, 2, 3}.
		Assert.Equal(new float[] { 0f, -1f, 2f, 3f }, CTools.BoundtoBox(new float[4], new Bounds(new Vector3(1f, 1f, 0f), new Vector3(2f, 4f, 0f))));
		Assert.Equal("007", CTools.getNumString("7", 3));
		// Shorter strings get leading zeros up to 3 digits; longer ones come back as they are.
		Assert.Equal("1234", CTools.getNumString("1234", 3));
		Assert.Equal(26, CTools.getSn(2, 4, 3));
		// Only 5 to 9 fit, so each comes back once, in any order.
		Assert.Equal(new int[] { 5, 6, 7, 8, 9 }, CTools.GetRandomN(5, 10, 5).OrderBy(n => n));
	}

	[Fact]
	public void FloatBoxesHitWhenTheyOverlapAndAnEmptyBoxNever()
	{
		float[] box = { 0f, 0f, 10f, 10f };
		Assert.True(CTools.isCon(box, new float[] { 5f, 5f, 15f, 15f }));
		Assert.True(CTools.isCon(box, new float[] { 2f, 2f, 3f, 3f }));
		Assert.False(CTools.isCon(box, new float[] { 11f, 0f, 20f, 10f }));
		// A box of zero width never hits, on either side.
		Assert.False(CTools.isCon(box, new float[] { 5f, 5f, 5f, 8f }));
		Assert.False(CTools.isCon(new float[] { 5f, 5f, 5f, 8f }, box));
	}

	[Fact]
	public void CompareKnowsSixOperatorsAndRefusesOthers()
	{
		// The two rows fit operators 0 to 5 as >, >=, ==, <=, < and !=.
		Assert.Equal(new bool[] { true, true, false, false, false, true }, Enumerable.Range(0, 6).Select(op => CTools.compare(3, op, 2)));
		Assert.Equal(new bool[] { false, true, true, true, false, false }, Enumerable.Range(0, 6).Select(op => CTools.compare(2, op, 2)));
		Assert.False(CTools.compare(3, 6, 2));
		Assert.False(CTools.compare(2, -1, 2));
	}
}
