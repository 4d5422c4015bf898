/*
 * Checks Line.intersectWithCircle against a radius-10 circle at the origin: a segment crossing it
 * or lying wholly inside it hits, and one outside misses.
 */
using Xunit;

namespace Game.Tests {
	/// <summary>The segment-circle test that the hazards' collisions rest on.</summary>
	public class CollisionTests {
		[Fact]
		public void SegmentCrossingOrInsideCircleHits_OtherwiseMisses() {
			Circle c = new Circle(0f, 0f, 10f);
			Assert.True(new Line(-20f, 0f, 20f, 0f).intersectWithCircle(c));
			Assert.True(new Line(-2f, 0f, 2f, 0f).intersectWithCircle(c));
			Assert.False(new Line(-20f, 15f, 20f, 15f).intersectWithCircle(c));
			// This segment lies on the centre's line but starts at x = 20, beyond the radius, so
			// being in line alone does not count as a hit.
			Assert.False(new Line(20f, 0f, 30f, 0f).intersectWithCircle(c));
		}
	}
}
