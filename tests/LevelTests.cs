/*
 * Exercises the per-level trigger scripts by building their scene objects with Scenes, wiring the
 * public fields by hand, and sending OnTriggerEnter, OnTriggerStay and OnTriggerExit straight to
 * the components. Most tests walk through one level's task in order, pickup then delivery, because
 * the scripts ignore a delivery or hit that comes before its pickup or arming step. Each walk ends
 * by checking the hand-over of the player car, camera and arrow, or the delay before the level
 * completes. Tests advance frames after wiring fields and before the first message, and use
 * Seconds for timed steps. The Stop and Point helpers build the stop objects shared by the fuel,
 * luggage and bridge tests.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void CraneArmsAndFreesBricksAndTheThirtyThirdCompletesTheLevel()
	{
		Game(1);
		// The crane's front collider arms a brick, and a crane hit before that must leave the
		// brick kinematic.
		Collider front = Body("craneFront");
		Collider zone = Body("Untagged", 10);
		// Each of the thirty-three bricks gets a force of 100 and a Crack child, which a
		// successful hit hides.
		BrickScript[] bricks = new BrickScript[33];
		for (int i = 0; i < 33; i++)
		{
			bricks[i] = Scenes.Add<BrickScript>("Brick");
			bricks[i].force = 100f;
			bricks[i].gameObject.AddComponent<Rigidbody>().isKinematic = true;
			Scenes.Obj("Crack", bricks[i].gameObject);
		}
		GameObject crane = Manager.Vehicles[0];
		// The brick recognises the crane by its tag, so the vehicle is retagged first.
		crane.tag = "crane";
		Hit(bricks[0], crane);
		Assert.True(bricks[0].GetComponent<Rigidbody>().isKinematic);
		Send(bricks[0], "OnTriggerEnter", front);
		Hit(bricks[0], crane);
		Rigidbody body = bricks[0].GetComponent<Rigidbody>();
		Assert.False(body.isKinematic);
		// The freed brick becomes dynamic and moves forward, with a positive z velocity.
		Assert.True(body.velocity.z > 0f);
		Assert.False(bricks[0].transform.GetChild(0).gameObject.activeSelf);

		// Every brick enters the zone and brick 1 enters twice. Level 1 starts BrickCount at 0, so
		// a count of 33 rather than 34 shows that a repeat entry is not counted.
		foreach (BrickScript brick in bricks)
		{
			Send(brick, "OnTriggerEnter", zone);
		}
		Send(bricks[1], "OnTriggerEnter", zone);
		// Three seconds in, the first brick is destroyed but the last is not, and the level is
		// still incomplete. By five seconds the level is complete and the last brick is gone too.
		Seconds(3f);
		Assert.Equal(33, PlayerPrefs.GetInt("BrickCount"));
		Assert.True(bricks[0] == null);
		Assert.False(bricks[32] == null);
		Assert.False(Completed);
		Seconds(2f);
		Assert.True(Completed);
		Assert.True(bricks[32] == null);
	}

	[Fact]
	public void HitBarrelEndsTheGameAndBarrelsAtTheCubeCompleteTheLevelOnce()
	{
		GameManagerScript game = Game(2);
		Barrels barrel = Scenes.Add<Barrels>("Barrel");
		barrel.gameObject.tag = "Barrels";
		barrel.gameObject.AddComponent<BoxCollider>();
		// A hit from an ordinary body leaves the game running. Only the second collider ends it,
		// within a second.
		Hit(barrel, Body().gameObject);
		Seconds(1f);
		Assert.False(game.GameOver.activeSelf);
		Hit(barrel, Body("Untagged", 10).gameObject);
		Seconds(1f);
		Assert.True(game.GameOver.activeSelf);

		game = Game(2);
		// The cube gets a frame before its first trigger. Two barrel entries must produce exactly
		// one completion and one ad.
		DestinationCube cube = Scenes.Add<DestinationCube>("Destination");
		Engine.RunFrames(1);
		int shown = AdsShown;
		Send(cube, "OnTriggerEnter", Body("Barrels"));
		Send(cube, "OnTriggerEnter", Body("Barrels"));
		Assert.True(game.LevelComplete.activeSelf);
		Assert.Equal(shown + 1, AdsShown);
	}

	[Fact]
	public void CraneLoadsMudIntoTheTruckAndGivesWayToItAfterTheFifth()
	{
		Game(7);
		Collider front = Body("craneFront");
		// The crane's mud load and the five truck-bed slots start hidden.
		GameObject craneMud = Scenes.Obj("CraneMud", null, false);
		DumbTruckScript2 truck = Scenes.Add<DumbTruckScript2>("TruckBed");
		truck.crane = Manager.Vehicles[0];
		truck.jeckMud = craneMud;
		truck.realTruck = Scenes.Vehicle("Dump Truck", false);
		truck.dMud = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			truck.dMud[i] = Scenes.Obj("Mud" + i, null, false);
		}
		Engine.RunFrames(1);
		// Each round must run in this order. The truck ignores an empty crane, the mound hides
		// within a second of the crane touching it, and the next touch on the truck fills slot i
		// and empties the crane.
		for (int i = 0; i < 5; i++)
		{
			MudScript mound = Scenes.Add<MudScript>("Mound");
			mound.craneMud = craneMud;
			Send(truck, "OnTriggerEnter", front);
			Assert.False(truck.dMud[i].activeSelf);
			Send(mound, "OnTriggerEnter", front);
			Seconds(1f);
			Assert.False(mound.gameObject.activeSelf);
			Send(truck, "OnTriggerEnter", front);
			Assert.True(truck.dMud[i].activeSelf);
			Assert.False(craneMud.activeSelf);
		}
		// After the fifth load the crane raises its arm, both the crane and the truck bed are
		// deactivated, and the real truck becomes the player car, the camera target and the arrow
		// target.
		Assert.Equal("craneUp", Part(truck.crane, 1).playing);
		Assert.False(truck.crane.activeSelf || truck.gameObject.activeSelf);
		Assert.Same(truck.realTruck.GetComponent<RCCCarControllerV2>(), Car);
		Assert.Same(truck.realTruck.transform, Object.FindObjectOfType<RCCCarCamera>().playerCar);
		Assert.Same(truck.realTruck.transform, GameObject.Find("Arrow").GetComponent<ArrowDirection>().target);
	}

	[Fact]
	public void CraneLoadsSixRocksBeforeTheTruckTakesOver()
	{
		Game(2);
		DumbTruckScript truck = Scenes.Add<DumbTruckScript>("TruckBed");
		truck.crane = Manager.Vehicles[0];
		truck.jeckRock = Scenes.Obj("CraneRock");
		truck.realTruck = Scenes.Vehicle("Dump Truck", false);
		truck.dRock = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			truck.dRock[i] = Scenes.Obj("Rock" + i, null, false);
		}
		Engine.RunFrames(1);
		// The rock is reactivated before every touch so each of the six counts as a loaded crane.
		// The crane stays active through all six checks and is gone only after the sixth.
		for (int i = 0; i < 6; i++)
		{
			Assert.True(truck.crane.activeSelf);
			truck.jeckRock.SetActive(true);
			Send(truck, "OnTriggerEnter", Body("craneFront"));
		}
		Assert.False(truck.crane.activeSelf);
		Assert.Same(truck.realTruck.transform, Object.FindObjectOfType<RCCCarCamera>().playerCar);
		Assert.Same(truck.realTruck.transform, GameObject.Find("Arrow").GetComponent<ArrowDirection>().target);
	}

	[Fact]
	public void TruckStoppedInTheZoneDumpsAndCompletesEightSecondsLaterOnce()
	{
		Game(2);
		DestinationScript zone = Scenes.Add<DestinationScript>("DumpZone");
		zone.container = Scenes.Add<Animator>("Container").gameObject;
		zone.dalaCube = Scenes.Obj("Marker");
		Engine.RunFrames(1);
		Collider truck = Body("Truck");
		// At speed 5 the zone does nothing and the marker stays. At speed 1 it sets NewState,
		// starts the dump clip and hides the marker.
		Car.speed = 5f;
		Send(zone, "OnTriggerStay", truck);
		Assert.True(zone.dalaCube.activeSelf);
		Car.speed = 1f;
		Send(zone, "OnTriggerStay", truck);
		Animator dump = zone.container.GetComponent<Animator>();
		Assert.True(dump.GetBool("NewState"));
		Assert.Equal("DumbTruckAnimation", dump.playing);
		Assert.False(zone.dalaCube.activeSelf);
		// Clearing the played clip and staying again shows that the dump fires only once.
		dump.playing = null;
		Send(zone, "OnTriggerStay", truck);
		Assert.Null(dump.playing);
		// Completion must fall between 7.9 and 8.1 seconds after the dump.
		Seconds(7.9f);
		Assert.False(Completed);
		Seconds(0.2f);
		Assert.True(Completed);
	}

	[Fact]
	public void CraneOnTheTrailerHandsTheTruckOverAndTheEndZoneCompletes()
	{
		Game(3);
		LevelManager manager = Manager;
		GameObject crane = manager.Vehicles[0];
		crane.tag = "crane";
		CubeTrigger cube = Scenes.Add<CubeTrigger>("TrailerCube");
		cube.crane = crane;
		cube.Truck = manager.level3Truck;
		cube.dummyCrane = Scenes.Obj("DummyCrane", null, false);
		cube.fence = Scenes.Add<Animator>("Fence").gameObject;
		cube.FirstSphere = Scenes.Obj("FirstSphere");
		cube.SecSphere = Scenes.Obj("SecSphere", null, false);
		Engine.RunFrames(1);
		// The crane entering the trailer cube is destroyed within a frame and replaced by the
		// dummy crane. The spheres swap and the fence closes.
		Send(cube, "OnTriggerEnter", crane.GetComponent<Collider>());
		Engine.RunFrames(1);
		Assert.True(crane == null);
		Assert.True(cube.dummyCrane.activeSelf && cube.SecSphere.activeSelf && !cube.FirstSphere.activeSelf);
		Assert.Equal("fenceClose", cube.fence.GetComponent<Animator>().playing);
		// Two seconds later the trailer truck turns dynamic and becomes the player car and camera
		// target.
		Seconds(2f);
		Assert.False(cube.Truck.GetComponent<Rigidbody>().isKinematic);
		Assert.Same(cube.Truck.GetComponent<RCCCarControllerV2>(), Car);
		Assert.Same(cube.Truck.transform, Object.FindObjectOfType<RCCCarCamera>().playerCar);

		LevelCompleteTrigger end = Scenes.Add<LevelCompleteTrigger>("EndZone");
		Engine.RunFrames(1);
		int shown = AdsShown;
		// Two stays in the end zone give one completion within three seconds and one ad.
		Send(end, "OnTriggerStay", Body("Truck"));
		Send(end, "OnTriggerStay", Body("Truck"));
		Seconds(3f);
		Assert.True(Completed);
		Assert.Equal(shown + 1, AdsShown);

		FenceAnimation fence = Scenes.Add<FenceAnimation>("Gate");
		Animation animation = fence.gameObject.AddComponent<Animation>();
		fence.fenceAnimation = new[] { new AnimationClip(), new AnimationClip() };
		// OpenAnimation plays clip 0, and CloseAnimation plays clip 1.
		fence.OpenAnimation();
		Assert.Same(fence.fenceAnimation[0], animation.clip);
		fence.CloseAnimation();
		Assert.Same(fence.fenceAnimation[1], animation.clip);
		Assert.True(animation.isPlaying);
	}

	[Fact]
	public void TwoPipesAtTheDestinationCompleteLevelFourAlsoWhenPlayedAgain()
	{
		// The level is played twice, with a Restart at the end of round one, so the two-pipe
		// completion must work again after a restart.
		for (int round = 0; round < 2; round++)
		{
			Game(4);
			GameObject forklift = Manager.Vehicles[1];
			// Pipes recognise the forklift by its tag.
			forklift.tag = "forklift";
			GameObject jeckPipe = Scenes.Obj("JackPipe", null, false);
			PipeDestinationScript drop = Scenes.Add<PipeDestinationScript>("PipeDrop");
			drop.jeckPipe = jeckPipe;
			drop.pipes = new[] { Scenes.Obj("Pipe1", null, false), Scenes.Obj("Pipe2", null, false) };
			foreach (GameObject pipe in drop.pipes)
			{
				pipe.AddComponent<Rigidbody>().isKinematic = true;
			}
			Engine.RunFrames(1);
			for (int i = 0; i < 2; i++)
			{
				PipeScript pipe = Scenes.Add<PipeScript>("Pipe");
				pipe.jeckPipe = jeckPipe;
				pipe.forkLift = forklift;
				Engine.RunFrames(1);
				// A hit before the jack collider's trigger loads nothing. After the trigger, the
				// hit shows the carried pipe, lifts the fork and destroys the pipe on the next
				// frame.
				Hit(pipe, forklift);
				Assert.False(jeckPipe.activeSelf);
				Send(pipe, "OnTriggerEnter", Body("jeck"));
				Hit(pipe, forklift);
				Assert.True(jeckPipe.activeSelf);
				Assert.Equal("JeckUp", Part(forklift, 5).playing);
				Engine.RunFrames(1);
				Assert.True(pipe == null);
				// The drop hides the carried pipe and shows delivered pipe i as a dynamic body.
				// Completion follows two seconds after the second pipe.
				Send(drop, "OnTriggerEnter", Body("jeck"));
				Assert.False(jeckPipe.activeSelf);
				Assert.True(drop.pipes[i].activeSelf);
				Assert.False(drop.pipes[i].GetComponent<Rigidbody>().isKinematic);
			}
			Seconds(2f);
			Assert.True(Completed);
			GameManagerScript.Instance.Restart();
		}
	}

	[Fact]
	public void EmptyJackPicksBoxesUpAndSixDeliveredCompleteTheLevel()
	{
		Game(5);
		// Here the forklift is a bare Animator object rather than the level's vehicle.
		GameObject forklift = Scenes.Add<Animator>("Forklift").gameObject;
		GameObject jeckBox = Scenes.Obj("JackBox", null, false);
		BoxDestinationScript drop = Scenes.Add<BoxDestinationScript>("BoxDrop");
		drop.jeck = Scenes.Add<Animator>("Jack").gameObject;
		drop.jeckBox = jeckBox;
		drop.boxes = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			drop.boxes[i] = Scenes.Obj("Delivered" + i, null, false);
		}
		Engine.RunFrames(1);
		for (int i = 0; i < 6; i++)
		{
			BoxScript box = Scenes.Add<BoxScript>("Box");
			box.jeckBox = jeckBox;
			box.forklift = forklift;
			// A second box wired to the same jack load stays put while the jack already carries
			// one, so a full jack picks up nothing.
			BoxScript other = Scenes.Add<BoxScript>("OtherBox");
			other.jeckBox = jeckBox;
			Send(box, "OnTriggerEnter", Body("jeck"));
			Seconds(1f);
			Assert.False(box.gameObject.activeSelf);
			Assert.True(jeckBox.activeSelf);
			Assert.Equal("JeckUp", forklift.GetComponent<Animator>().playing);
			Send(other, "OnTriggerEnter", Body("jeck"));
			Seconds(1f);
			Assert.True(other.gameObject.activeSelf);
			// Delivery lowers the drop's jack, empties the load and shows box i. After the sixth
			// box the level completes only once two more seconds pass.
			Send(drop, "OnTriggerEnter", Body("jeck"));
			Assert.Equal("JeckDown", drop.jeck.GetComponent<Animator>().playing);
			Assert.False(jeckBox.activeSelf);
			Assert.True(drop.boxes[i].activeSelf);
		}
		Assert.False(Completed);
		Seconds(2f);
		Assert.True(Completed);
	}

	/// <summary>
	/// Adds OnLoadOffLoad to the start point or to the drop point, depending on start. It wires
	/// both points so the start stop can reveal the drop.
	/// </summary>
	private static OnLoadOffLoad Stop(bool start, Slider fuel, GameObject luggage, GameObject p1s, GameObject p1d)
	{
		OnLoadOffLoad stop = (start ? p1s : p1d).AddComponent<OnLoadOffLoad>();
		stop.StartingPoint = start;
		stop.Fuel = fuel;
		stop.luggage = luggage;
		stop.P1S = p1s;
		stop.P1D = p1d;
		return stop;
	}

	/// <summary>
	/// Builds a stop point with a box collider and a Marker child. Tests read child 0 to see the
	/// marker hidden once the stop is served.
	/// </summary>
	private static GameObject Point(string name, bool active)
	{
		GameObject point = Scenes.Obj(name, null, active);
		point.AddComponent<BoxCollider>();
		Scenes.Obj("Marker", point);
		return point;
	}

	[Fact]
	public void CarStoppedAtTheStopsIsLoadedAndUnloadedAndTheLevelCompletes()
	{
		Game(6);
		GameObject luggage = Scenes.Obj("Luggage", null, false);
		Scenes.Add<LevelSixScript>("Level6").luggage = luggage;
		Slider fuel = Scenes.Add<Slider>("Fuel", null, false);
		GameObject p1s = Point("P1S", true), p1d = Point("P1D", false);
		// The start stop is created with no luggage. After the first frame the level script has
		// shown the luggage, so the test hides it again and hands it to the stop so that the
		// stop's own loading can be seen. Level 6 keeps the fuel bar hidden.
		OnLoadOffLoad start = Stop(true, fuel, null, p1s, p1d);
		Engine.RunFrames(1);
		Assert.True(luggage.activeSelf);
		luggage.SetActive(false);
		start.luggage = luggage;
		Stop(false, fuel, luggage, p1s, p1d);
		Assert.False(fuel.gameObject.activeSelf);

		Collider car = Car.GetComponent<Collider>();
		// Entering brakes the car with full handbrake and sets the static BusIsOnStop flag.
		// Staying loads the luggage, shows the drop point and hides the start marker.
		Send(start, "OnTriggerEnter", car);
		Assert.True(Car.Brake && Car.handbrakeInput == 1f && OnLoadOffLoad.BusIsOnStop);
		Send(start, "OnTriggerStay", car);
		Assert.True(luggage.activeSelf && p1d.activeSelf);
		Assert.False(p1s.transform.GetChild(0).gameObject.activeSelf);
		// After 0.2 seconds a stay releases the brake. Leaving then disables the start collider
		// and clears all three flags.
		Seconds(0.2f);
		Send(start, "OnTriggerStay", car);
		Assert.False(Car.Brake);
		Send(start, "OnTriggerExit", car);
		Assert.False(p1s.GetComponent<BoxCollider>().enabled);
		Assert.False(OnLoadOffLoad.BusIsOnStop || Car.Brake || Car.handbrakeInput != 0f);

		Engine.RunFrames(1);
		OnLoadOffLoad drop = p1d.GetComponent<OnLoadOffLoad>();
		Send(drop, "OnTriggerEnter", car);
		// At the drop, a car still moving at speed 3 is held by the brake with the luggage aboard.
		// Once it has stopped, the luggage is unloaded and the level completes with time stopped.
		Car.speed = 3f;
		Send(drop, "OnTriggerStay", car);
		Assert.True(luggage.activeSelf && Car.Brake);
		Car.speed = 0f;
		Send(drop, "OnTriggerStay", car);
		Assert.False(luggage.activeSelf);
		Assert.True(Completed);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void OnFuelLevelsTheBarFillsAtTheStartAndEmptiesAtTheDrop()
	{
		// Level 5 shows the fuel bar, and here the stops carry no luggage.
		Game(5);
		Slider fuel = Scenes.Add<Slider>("Fuel", null, false);
		GameObject p1s = Point("P1S", true), p1d = Point("P1D", false);
		OnLoadOffLoad start = Stop(true, fuel, null, p1s, p1d);
		OnLoadOffLoad drop = Stop(false, fuel, null, p1s, p1d);
		Engine.RunFrames(1);
		Assert.True(fuel.gameObject.activeSelf);
		Collider car = Car.GetComponent<Collider>();
		Send(start, "OnTriggerEnter", car);
		Send(start, "OnTriggerStay", car);
		// While the car moves at speed 4 the bar holds its value. Once stopped, it fills to 1
		// within 60 stays and the drop point appears.
		float held = fuel.value;
		Car.speed = 4f;
		Send(start, "OnTriggerStay", car);
		Assert.Equal(held, fuel.value);
		Car.speed = 0f;
		for (int i = 0; i < 60 && !p1d.activeSelf; i++)
		{
			Send(start, "OnTriggerStay", car);
		}
		Assert.Equal(1f, fuel.value);
		Assert.True(p1d.activeSelf);

		Engine.RunFrames(1);
		Send(drop, "OnTriggerEnter", car);
		// The drop drains the bar to 0 within 60 stays and completes the level.
		for (int i = 0; i < 60 && !Completed; i++)
		{
			Send(drop, "OnTriggerStay", car);
		}
		Assert.Equal(0f, fuel.value);
		Assert.True(Completed);
	}

	[Fact]
	public void ContainersHandOverToTheTruckThatCompletesAtTheEndZone()
	{
		Game(9);
		GameObject forklift = Manager.Vehicles[1];
		GameObject jeckContainer = Scenes.Obj("JackContainer", null, false);
		ContainerDestination drop = Scenes.Add<ContainerDestination>("ContainerDrop");
		drop.forkLift = forklift;
		drop.jeckContainer = jeckContainer;
		drop.containers = new[] { Scenes.Obj("C1", null, false), Scenes.Obj("C2", null, false), Scenes.Obj("C3", null, false) };
		// The luggage starts hidden and the dummy truck shown, and the third delivery swaps them.
		drop.Truck = Scenes.Vehicle("Truck", false);
		drop.dummyTruck = Scenes.Obj("DummyTruck");
		drop.luggage = Scenes.Obj("Luggage", null, false);
		Engine.RunFrames(1);
		for (int i = 0; i < 3; i++)
		{
			ContainerScript container = Scenes.Add<ContainerScript>("Container");
			container.forkLift = forklift;
			container.jeckContainer = jeckContainer;
			container.stop = Scenes.Obj("Stop", null, false);
			Engine.RunFrames(1);
			// The jack trigger shows the carried container and its stop marker, lifts the fork and
			// destroys the container on the next frame. The drop then shows container i and lowers
			// the fork.
			Send(container, "OnTriggerEnter", Body("jeck"));
			Assert.True(jeckContainer.activeSelf && container.stop.activeSelf);
			Assert.Equal("JeckUp", Part(forklift, 5).playing);
			Engine.RunFrames(1);
			Assert.True(container == null);
			Send(drop, "OnTriggerEnter", Body("jeck"));
			Assert.True(drop.containers[i].activeSelf);
			Assert.Equal("JeckDown", Part(forklift, 1).playing);
		}
		// After the third delivery the forklift and dummy truck go and the luggage appears. The
		// truck becomes the player car, the camera target and the arrow target.
		Assert.False(forklift.activeSelf || drop.dummyTruck.activeSelf);
		Assert.True(drop.luggage.activeSelf);
		Assert.Same(drop.Truck.GetComponent<RCCCarControllerV2>(), Car);
		Assert.Same(drop.Truck.transform, Object.FindObjectOfType<RCCCarCamera>().playerCar);
		Assert.Same(drop.Truck.transform, GameObject.Find("Arrow").GetComponent<ArrowDirection>().target);

		DestinationTruck end = Scenes.Add<DestinationTruck>("EndZone");
		int shown = AdsShown;
		// Two entries complete the level once, between 2.9 and 3.1 seconds later, with one ad.
		Send(end, "OnTriggerEnter", Body("Truck"));
		Send(end, "OnTriggerEnter", Body("Truck"));
		Seconds(2.9f);
		Assert.False(Completed);
		Seconds(0.2f);
		Assert.True(Completed);
		Assert.Equal(shown + 1, AdsShown);
	}

	[Fact]
	public void BridgeLevelTakesTwoRoundsOfFillingAndEmptyingTheBar()
	{
		Game(10);
		OffBridge off = Scenes.Add<OffBridge>("BridgeSwitch");
		off.bridge = Scenes.Obj("Bridge");
		Slider fuel = Scenes.Add<Slider>("Fuel", null, false);
		GameObject p1s = Point("P1S", true), p1d = Point("P1D", false), p2s = Point("P2S", false), p2d = Point("P2D", false);
		LevelTenScript[] stops = new LevelTenScript[4];
		GameObject[] points = { p1s, p1d, p2s, p2d };
		// Stops 0 and 2 are start points and stops 1 and 3 are drops. Only stop 0 is the first
		// start, and only stop 3 completes the level.
		for (int i = 0; i < 4; i++)
		{
			stops[i] = points[i].AddComponent<LevelTenScript>();
			stops[i].StartingPoint = i % 2 == 0;
			stops[i].startpoint1 = i == 0;
			stops[i].levelComplete = i == 3;
			stops[i].Fuel = fuel;
			(stops[i].P1S, stops[i].P1D, stops[i].P2S, stops[i].P2D) = (p1s, p1d, p2s, p2d);
		}
		Engine.RunFrames(1);
		// The bridge is hidden once the level begins, and the fuel bar is shown.
		Assert.False(off.bridge.activeSelf);
		Assert.True(fuel.gameObject.activeSelf);
		Collider car = Car.GetComponent<Collider>();
		GameObject[] next = { p1d, p2s, p2d };
		// Stops 0 to 2 each reveal the next point in order: p1d, then p2s, then p2d. Entering
		// brakes the car, and up to 60 stays reveal the next point and hide this stop's marker.
		// The brake then releases within 0.2 seconds, and leaving disables this stop's collider.
		for (int i = 0; i < 3; i++)
		{
			Send(stops[i], "OnTriggerEnter", car);
			Assert.True(Car.Brake);
			for (int frame = 0; frame < 60 && !next[i].activeSelf; frame++)
			{
				Send(stops[i], "OnTriggerStay", car);
			}
			Assert.True(next[i].activeSelf);
			Assert.False(points[i].transform.GetChild(0).gameObject.activeSelf);
			Seconds(0.2f);
			Assert.False(Car.Brake);
			Send(stops[i], "OnTriggerExit", car);
			Assert.False(points[i].GetComponent<BoxCollider>().enabled);
			Engine.RunFrames(1);
		}
		// By the second round both first-round points are gone, and only the last drop completes
		// the level, leaving an empty bar.
		Assert.False(p1s.activeSelf || p1d.activeSelf);
		Assert.False(Completed);
		Send(stops[3], "OnTriggerEnter", car);
		for (int frame = 0; frame < 60 && !Completed; frame++)
		{
			Send(stops[3], "OnTriggerStay", car);
		}
		Assert.True(Completed);
		Assert.Equal(0f, fuel.value);
	}

	[Fact]
	public void PlougherLaysOneTrailWhileDrivingForwardInTheRoadZone()
	{
		Game(8);
		TriggerCheck road = Scenes.Add<TriggerCheck>("RoadZone");
		PlougherSection plougher = Scenes.Add<PlougherSection>("Plougher");
		plougher.Parent = Car.gameObject;
		plougher.TheTrail = Scenes.Obj("Trail");
		plougher.TheTrail.AddComponent<TrailRenderer>().enabled = false;
		// The car's child count shows whether a trail was spawned on it.
		int children = Car.transform.childCount;
		Car.speed = 5f;
		// Driving forward outside the road zone spawns no trail.
		Engine.RunFrames(2);
		Assert.Equal(children, Car.transform.childCount);
		Send(road, "OnTriggerEnter", Car);
		Engine.RunFrames(3);
		// Inside the zone, a single trail child appears at local position (0.02, -1.332, 2.34)
		// with its renderer on, even after three frames.
		Assert.Equal(children + 1, Car.transform.childCount);
		Transform trail = Car.transform.GetChild(children);
		Assert.True(trail.GetComponent<TrailRenderer>().enabled);
		Assert.Equal(new Vector3(0.02f, -1.332f, 2.34f), trail.localPosition);
		Car.reversing = true;
		Engine.RunFrames(1);
		// Reversing detaches the trail from the car without destroying it. After leaving the zone,
		// no new trail appears.
		Assert.Equal(children, Car.transform.childCount);
		Assert.False(trail == null);
		Send(road, "OnTriggerExit", Car);
		Car.reversing = false;
		Engine.RunFrames(2);
		Assert.Equal(children, Car.transform.childCount);
	}

	[Fact]
	public void BarrierOpensForACarAndClosesSevenSecondsAfterItLeaves()
	{
		Game(6);
		Barreier barrier = Scenes.Add<Barreier>("Barrier");
		Animation animation = barrier.gameObject.AddComponent<Animation>();
		barrier.barrierAnimation = new[] { new AnimationClip(), new AnimationClip() };
		// A body other than the car leaves the barrier shut, and the car opens it with clip 0.
		Send(barrier, "OnTriggerEnter", Body());
		Assert.Null(animation.clip);
		Send(barrier, "OnTriggerEnter", Car);
		Assert.Same(barrier.barrierAnimation[0], animation.clip);
		Send(barrier, "OnTriggerExit", Car);
		// The closing clip 1 starts between 6.9 and 7.1 seconds after the car leaves.
		Seconds(6.9f);
		Assert.Same(barrier.barrierAnimation[0], animation.clip);
		Seconds(0.2f);
		Assert.Same(barrier.barrierAnimation[1], animation.clip);
	}

	[Fact]
	public void ArrowMouseLookSpinnerAndBlastLightsRunEachFrame()
	{
		Game(2);
		Transform arrow = GameObject.Find("Arrow").transform;
		float height = arrow.position.y;
		// The car is raised 3 units and pitched. The arrow follows its x and z at the arrow's own
		// height and copies only the yaw.
		Car.transform.position = new Vector3(5f, height + 3f, 7f);
		Car.transform.eulerAngles = new Vector3(10f, 45f, 0f);
		Engine.RunFrames(1);
		Assert.Equal(new Vector3(5f, height, 7f), arrow.position);
		Assert.Equal(new Vector3(0f, 45f, 0f), arrow.eulerAngles);

		MouseLook look = Scenes.Add<MouseLook>("Camera");
		// One frame of mouse input turns the camera to (300, 30, 0), where 300 is the 0 to 360
		// form of -60. The axes are then zeroed so later frames add nothing.
		Input.SetAxis("Mouse X", 2f);
		Input.SetAxis("Mouse Y", 10f);
		Engine.RunFrames(1);
		Input.SetAxis("Mouse X", 0f);
		Input.SetAxis("Mouse Y", 0f);
		Assert.Equal(new Vector3(300f, 30f, 0f), look.transform.localEulerAngles);

		KunaiRotation kunai = Scenes.Add<KunaiRotation>("Kunai");
		(kunai.xSpeed, kunai.ySpeed, kunai.zSpeed) = (10f, 20f, 30f);
		// With ySpeed 20, one second turns the y angle to 20, so the speeds are in degrees per
		// second.
		Seconds(1f);
		Assert.Equal(20f, kunai.transform.localEulerAngles.y, 2);

		Light blast = Scenes.Add<Light>("Blast");
		blast.gameObject.AddComponent<lightScript>();
		Light longBlast = Scenes.Add<Light>("LongBlast");
		longBlast.gameObject.AddComponent<lightScriptLong>();
		Engine.RunFrames(10);
		// After ten frames both lights are still lit, but below the upper bounds checked.
		Assert.InRange(blast.intensity, 0.1f, 6.9f);
		Assert.InRange(longBlast.intensity, 0.1f, 4.9f);
		// At half the frame time, the same game time fades the lights by the same amount.
		Time.timeScale = 0.5f;
		Light slowBlast = Scenes.Add<Light>("SlowBlast");
		slowBlast.gameObject.AddComponent<lightScript>();
		Light slowLongBlast = Scenes.Add<Light>("SlowLongBlast");
		slowLongBlast.gameObject.AddComponent<lightScriptLong>();
		(float fade, float longFade) = (blast.intensity, longBlast.intensity);
		// The first pair's intensities after ten full-speed frames are the reference that the
		// slowed pair must match.
		Engine.RunFrames(20);
		Assert.Equal(fade, slowBlast.intensity, 3);
		Assert.Equal(longFade, slowLongBlast.intensity, 3);
		Time.timeScale = 1f;
		// A hundred full-speed frames later, all four lights are destroyed.
		Engine.RunFrames(100);
		Assert.True(blast == null && longBlast == null && slowBlast == null && slowLongBlast == null);
	}
}
