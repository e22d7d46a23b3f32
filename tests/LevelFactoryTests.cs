/*
 * Runs InfinityLevelFactory and ObjectFactory inside a Harness, using inactive GameObjects as
 * blueprints. The first test builds its factory inside h.Load and keeps the pieces in captured
 * locals, because Load runs the build before it returns. It then checks which set a retrieval
 * copies from, how returned objects are pooled, and the null result for a factory with no sets.
 * The second test checks ObjectFactory lookups by index and by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelFactoryTests {
	/// <summary>
	/// Blueprints sit at (5, 0, 7), away from the origin. That lets the ObjectFactory test tell
	/// that copies are placed at the origin rather than at the blueprint's position.
	/// </summary>
	static GameObject Blueprint(string name) {
		GameObject blueprint = new GameObject(name);
		blueprint.transform.position = new Vector3(5f, 0f, 7f);
		blueprint.SetActive(false);
		return blueprint;
	}

	[Fact]
	public void FactoryCopiesFromItsSetsAndReusesItsPool() {
		using (Harness h = new Harness()) {
			GameObject a0 = null, a1 = null;
			InfinityLevelFactory factory = null;
			h.Load(() => {
				a0 = Blueprint("A0");
				a1 = Blueprint("A1");
				factory = new GameObject("Level").AddComponent<InfinityLevelFactory>();
				factory.MeshSets.Add(new[] { a0, a1 });
				factory.MeshSets.Add(new[] { Blueprint("B0") });
			});
			// The test expects index 0 to copy from the first set, whose pick is either A0 or A1,
			// and index 2 to copy B0. Either way the result is a fresh clone, never the blueprint
			// itself.
			GameObject first = factory.RetrieveRandomObjectBasedOnIndex(0);
			Assert.Contains(first.name, new[] { "A0(Clone)", "A1(Clone)" });
			Assert.NotSame(a0, first);
			Assert.NotSame(a1, first);
			GameObject last = factory.RetrieveRandomObjectBasedOnIndex(2);
			Assert.Equal("B0(Clone)", last.name);

			// Returned twice, kept once: the second retrieval makes a fresh copy.
			first.SetActive(true);
			// Returning the same object twice deactivates it, but the pool keeps only one entry.
			// The first retrieval gives it back and the next one clones.
			factory.ReturnObjectToPool(first);
			factory.ReturnObjectToPool(first);
			Assert.False(first.activeSelf);
			Assert.Same(first, factory.RetrieveRandomObjectBasedOnIndex(0));
			GameObject second = factory.RetrieveRandomObjectBasedOnIndex(0);
			Assert.NotSame(first, second);
			Assert.StartsWith("A", second.name);

			// A returned object stays with its own set.
			factory.ReturnObjectToPool(last);
			// An object returned from set B is never handed out for index 0, which copies from set
			// A.
			Assert.NotSame(last, factory.RetrieveRandomObjectBasedOnIndex(0));
			// SetListIndex(1) points RetrieveRandomObject at the second set. Its pool gives `last`
			// back once, then clones B0 again. ResetListIndex returns to the first set.
			factory.SetListIndex(1);
			Assert.Same(last, factory.RetrieveRandomObject());
			Assert.Equal("B0(Clone)", factory.RetrieveRandomObject().name);
			factory.ResetListIndex();
			Assert.StartsWith("A", factory.RetrieveRandomObject().name);

			// An object that came from no blueprint is deactivated on return but never handed out
			// again.
			GameObject foreign = new GameObject("Foreign");
			factory.ReturnObjectToPool(foreign);
			Assert.False(foreign.activeSelf);
			for (int i = 0; i < 3; i++) Assert.NotSame(foreign, factory.RetrieveRandomObjectBasedOnIndex(0));

			// With no mesh sets, retrieval returns null and logs the message.
			InfinityLevelFactory empty = new GameObject("Empty").AddComponent<InfinityLevelFactory>();
			Assert.Null(empty.RetrieveRandomObject());
			Assert.Contains("factory holds no mesh sets", h.Log);
		}
	}

	[Fact]
	public void ObjectFactoryCopiesByIndexOrNameAtTheOrigin() {
		using (Harness h = new Harness()) {
			ObjectFactory factory = new ObjectFactory(new List<GameObject> { Blueprint("X"), Blueprint("Y") });
			GameObject y = factory.CreateObject(1);
			Assert.Equal("Y(Clone)", y.name);
			Assert.True(y.transform.position == Vector3.zero);
			// Index 2 and index -1 are both outside the two blueprints and return null. An unknown
			// name also returns null; each miss logs its own line.
			Assert.Equal("X(Clone)", factory.CreateObject("X").name);
			Assert.Null(factory.CreateObject(2));
			Assert.Null(factory.CreateObject(-1));
			Assert.Contains("ObjectFactory: no blueprint at index 2", h.Log);
			Assert.Null(factory.CreateObject("Z"));
			Assert.Contains("ObjectFactory: no blueprint named Z", h.Log);
		}
	}
}
