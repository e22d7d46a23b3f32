/*
 * Checks that an EventLauncher set to GameExitToMainMenu raises that EventManager event exactly
 * once and logs no "None selected" message; the listener is detached in finally so the static
 * event keeps no leftover handler for later tests.
 */
using UnityEngine;
using Xunit;

public class EventLauncherTests {
	[Fact]
	public void LauncherRaisesGameExitToMainMenu() {
		using (Harness harness = new Harness()) {
			int heard = 0;
			EventManager.SimpleDelegatePattern listener = () => heard++;
			EventManager.GameExitToMainMenu += listener;
			try {
				EventLauncher launcher = null;
				harness.Load(() => launcher = new GameObject("Launcher").AddComponent<EventLauncher>());
				launcher.TypeOfEvent = EventManager.TypesOfEvent.GameExitToMainMenu;
				launcher.LaunchGameEvent();
				Assert.Equal(1, heard);
				Assert.DoesNotContain("None selected during Event Launch", harness.Log);
			} finally {
				EventManager.GameExitToMainMenu -= listener;
			}
		}
	}
}
