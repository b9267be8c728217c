using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

//the game scene, reached from the menu with Space and run as typed input would
public class GameTests {
	readonly GameController game;
	readonly Priest priest;
	readonly Medic medic;
	readonly StringWriter errors = new StringWriter ();

	public GameTests () {
		Host.prefsPath = Path.GetTempFileName ();
		System.Console.SetError (errors);
		Game.Start ();
		Game.Do ("1 Space");
		Game.Do ("2");
		game = Find<GameController> ("GameController");
		priest = Find<Priest> ("PlayerPriest(Clone)");
		medic = Find<Medic> ("PlayerMedic(Clone)");
	}

	static T Find<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	static int Count (string name) {
		return Host.scene.Count (o => o.name == name);
	}

	//a zombie from the generators' prefab, started where a test wants it
	Zombieee Zombie (float x, float y) {
		var zombie = Object.Instantiate (Find<ZombieGenerator> ("ZombieGenerator").Zombie, new Vector3 (x, y, 0), Quaternion.identity);
		Game.Do ("1");
		return zombie.GetComponent<Zombieee> ();
	}

	//both players stand on the middle platform, the priest at x facing right
	void Stand (Move player, float x) {
		player.transform.position = new Vector3 (x, 1.75f, 0);
		Game.Do ("5");
	}

	[Fact]
	public void TheArenaIsLaidOutWithEachPlayerOnHisPlatform () {
		Assert.Equal (4, Count ("Platform2(Clone)"));
		Assert.Equal (2, Count ("Platform3(Clone)"));
		Assert.Equal (1, Count ("Platform4(Clone)"));
		Game.Do ("30");
		Assert.Equal (new Vector3 (game.x6 + 2, game.y6 + 0.75f, 0), priest.transform.position);
		Assert.Equal (new Vector3 (game.x5 - 2, game.y5 + 0.75f, 0), medic.transform.position);
	}

	[Fact]
	public void APlayerChoosesWalksTurnsJumpsAndThrows () {
		Game.Do ("30");
		Assert.Contains ("sprite Ch2 ", Game.Do ("1 Alpha2"));
		Assert.Equal (2, priest.Chosen);
		var x = priest.transform.position.x;
		Game.Do ("20 A");
		Assert.True (priest.transform.position.x < x - 1 && priest.transform.right.x < -0.99f);
		Game.Do ("5 D");
		Assert.True (priest.transform.right.x > 0.99f);
		Game.Do ("1 W");
		var y = priest.GetComponent<Rigidbody2D> ().velocity.y;
		Game.Do ("1 W");
		Assert.True (y > 5 && priest.GetComponent<Rigidbody2D> ().velocity.y < y);
		Game.Do ("100");
		Game.Do ("1 LeftControl");
		var thrown = GameObject.Find ("JewThrow(Clone)");
		Game.Do ("1");
		Assert.True (thrown.transform.position.x > priest.transform.position.x);
		Game.Do ("20 RightArrow");
		Assert.True (medic.transform.position.x > game.x5 - 1);
	}

	[Fact]
	public void NoSecondThrowUntilTheCooldownHasPassed () {
		Game.Do ("50 LeftControl");
		Assert.Equal (1, Host.scene.Count (o => o.name.EndsWith ("Throw(Clone)")));
		Game.Do ("2 LeftControl");
		Assert.Equal (2, Host.scene.Count (o => o.name.EndsWith ("Throw(Clone)")));
	}

	[Fact]
	public void AThrowTakesHitsLateLeavesBloodAndVanishes () {
		Game.Do ("1 LeftControl");
		var thrown = Host.scene.Single (o => o.name.EndsWith ("Throw(Clone)"));
		Game.Do ("3");
		Assert.False (thrown.GetComponent<CircleCollider2D> ().enabled);
		Game.Do ("1");
		Assert.True (thrown.GetComponent<CircleCollider2D> ().enabled);
		Game.Do ("96");
		Assert.Contains (thrown, Host.scene);
		Game.Do ("1");
		Assert.DoesNotContain (thrown, Host.scene);
		Game.Do ("20");
		Assert.Equal (1, Count ("Blood(Clone)"));
		Game.Do ("1");
		Assert.Equal (0, Count ("Blood(Clone)"));
		Assert.DoesNotContain ("NullReferenceException", errors.ToString ());
	}

	[Fact]
	public void GeneratorsSendZombiesThatShowTheirMarksAndTurnAtWalls () {
		Game.Do ("97");
		Assert.Equal (0, Count ("Zombie(Clone)"));
		Game.Do ("2");
		Assert.Equal (2, Count ("Zombie(Clone)"));
		var zombie = Zombie (13, 5);
		Assert.True (zombie.transform.right.x < -0.99f);
		var marks = new[] { zombie.Brain, zombie.Eye, zombie.Heart, zombie.Christ, zombie.Jew, zombie.Muslim };
		Assert.Equal (new[] { marks[zombie.organs - 1], marks[zombie.faith + 2] }, marks.Where (m => m.activeInHierarchy));
		var x = zombie.transform.position.x;
		Game.Do ("70");
		Assert.True (zombie.transform.position.x < x - 0.5f);
	}

	[Fact]
	public void TheRightFaithSavesTheZombieAndEndsTheThrowSooner () {
		Stand (priest, -2);
		var zombie = Zombie (-0.5f, 1.75f);
		Game.Do ("1 Alpha" + zombie.faith);
		Game.Do ("1 LeftControl");
		Game.Do ("12");
		Assert.Equal (1, game.PriestS);
		Assert.False (zombie.Danger || zombie.GetComponent<BoxCollider2D> ().enabled);
		Assert.Equal (0, Host.scene.Count (o => o.name.EndsWith ("Throw(Clone)")));
		Assert.Equal (1, Count ("Blood(Clone)"));
		Assert.Equal (1, Count ("Divine(Clone)"));
		Game.Do ("20");
		Assert.True (zombie.transform.position.y > 2.5f);
	}

	[Fact]
	public void TheRightOrganCuresTheZombieAndAWrongOneDoesNothing () {
		Stand (medic, -2);
		var zombie = Zombie (-0.5f, 1.75f);
		Game.Do ("1 " + "JKL"[zombie.organs % 3]);
		Game.Do ("20 Space");
		Assert.Equal (0, game.MedicS);
		Assert.True (zombie.Danger);
		Game.Do ("40");
		Game.Do ("1 " + "JKL"[zombie.organs - 1]);
		Game.Do ("20 Space");
		Assert.Equal (1, game.MedicS);
		Assert.False (zombie.Danger || zombie.GetComponent<SpriteRenderer> ().enabled);
		Assert.True (zombie.Human.activeInHierarchy);
	}

	[Fact]
	public void AZombieInThePitLowersTheLimitAndAtZeroTheGameEnds () {
		game.limit = 2;
		var zombie = Zombie (0, -11);
		Assert.Equal (1, game.limit);
		Assert.DoesNotContain (zombie.gameObject, Host.scene);
		Assert.Contains ("text UnsavedLimit: Unsaved limit: 1", Game.Do ("1"));
		Zombie (0, -11);
		Assert.Contains ("text YouDiedText: YOU DIED", Game.Do ("1"));
		Game.Do ("1 Escape");
		Assert.False (game.paused);
		Game.Do ("click Menu");
		Assert.Equal (0, Host.level);
	}

	[Fact]
	public void AZombieMarksAPlayerAndTheOtherPlayersThrowClearsIt () {
		Stand (priest, -2);
		var zombie = Zombie (-1, 1.75f);
		var marks = new[] { priest.D1, priest.D2, priest.D3 };
		Assert.Equal (new[] { marks[zombie.organs - 1] }, marks.Where (m => m.activeInHierarchy));
		zombie.transform.position = new Vector3 (-7, 1.75f, 0);
		Game.Do ("1");
		Stand (medic, -3.5f);
		Game.Do ("1 " + "JKL"[zombie.organs - 1]);
		Game.Do ("20 Space");
		Assert.DoesNotContain (marks, m => m.activeInHierarchy);
		Assert.Equal (3, game.MedicS);
		zombie.transform.position = medic.transform.position + new Vector3 (1, 0, 0);
		Game.Do ("1");
		Assert.True (new[] { medic.D1, medic.D2, medic.D3 }[zombie.faith - 1].activeInHierarchy);
	}

	[Fact]
	public void ThreeMarksKillAPlayerAndEndTheGame () {
		foreach (var mark in new[] { medic.D1, medic.D2, medic.D3 }) {
			mark.SetActive (true);
		}
		Game.Do ("2");
		Assert.True (medic.isDead && game.ended);
		Assert.False (medic.GetComponent<BoxCollider2D> ().enabled);
		Assert.Contains ("text YouDiedText: YOU DIED", Game.Do ("1"));
	}

	[Fact]
	public void APlayerInThePitComesBackAndLosesAPoint () {
		priest.transform.position = new Vector3 (0, -11, 0);
		Assert.Contains ("text PriestScore: Priest score: -1", Game.Do ("1"));
		Assert.Equal (new Vector3 (game.x6 + 2, game.y6 + 2.5f, 0), priest.transform.position);
		Assert.DoesNotContain ("NullReferenceException", errors.ToString ());
	}

	[Fact]
	public void EscapePausesEverythingAndResumes () {
		Game.Do ("1 Escape");
		Assert.Contains ("text JP: W", Game.Do ("1"));
		Assert.Equal (0, Time.timeScale);
		var at = priest.transform.position;
		Game.Do ("200 D");
		Assert.Equal (at, priest.transform.position);
		Assert.Equal (0, Count ("Zombie(Clone)"));
		Game.Do ("1 Escape");
		Game.Do ("20 D");
		Assert.Equal (1, Time.timeScale);
		Assert.NotEqual (at, priest.transform.position);
		Assert.Null (GameObject.Find ("GamePaused"));
	}

	[Fact]
	public void TheSnowThickensOverTime () {
		foreach (var (frame, snow) in new[] { (1000, "Snow2"), (1800, "Snow3"), (2400, "Snow4") }) {
			game.AddEmiter = frame - 2;
			Assert.DoesNotContain ("sprite " + snow, Game.Do ("1"));
			Assert.Contains ("sprite " + snow, Game.Do ("1"));
		}
	}

	[Fact]
	public void ZombiesGroanEvery40FramesAndTheOtherSoundsPlayWhenCalled () {
		Assert.DoesNotContain ("sound zombie", Game.Do ("36"));
		Assert.Matches ("sound zombie[1-4]", Game.Do ("1"));
		var sounds = Find<SoundManager> ("SoundManager");
		sounds.PlayerDeath ();
		sounds.ZombieConvert ();
		sounds.ZombieRaise ();
		Assert.Equal (new[] { "Death", "Convertion", "Raise" }, Host.played.TakeLast (3));
	}
}
