// Stand-in for the game engine's scripting API: areas, object definitions, groupings, classes and constraints.
// They record into the map being built on this thread. Constraints, classes and distances are taken, not enforced.
using System.Collections.Generic;

public class Class
{
	public string Name;
	public Class(string name) { Name = name; }
}

public class Constraint
{
	public string Name;
}

public class EdgeDistanceConstraint : Constraint
{
	public EdgeDistanceConstraint(string name, Area area, float distance) { Name = name; }
}

public class ClassDistanceConstraint : Constraint
{
	public ClassDistanceConstraint(string name, Class cls, float distance) { Name = name; }
}

public class TypeDistanceConstraint : Constraint
{
	public TypeDistanceConstraint(string name, string type, float distance) { Name = name; }
}

public enum GroupingRotationType { None, Random }

public class Area
{
	public string Name;
	// Centre and half-width, as fractions of the map.
	public float mX = 0.5f, mZ = 0.5f, mHalfWidth;
	// What the script set, by setting.
	public Dictionary<string, object> Settings = new Dictionary<string, object>();
	private readonly RandomMap mMap = RandomMap.Current;

	public Area(string name) { Name = name; }

	private void Set(string setting, object value) => Settings[setting] = value;
	public void SetSize(float min, float max) => Set("Size", (min, max));
	public void SetLocation(float x, float z)
	{
		mX = x;
		mZ = z;
		Set("Location", (x, z));
	}
	public void SetCoherence(float coherence) => Set("Coherence", coherence);
	public void SetSmoothDistance(float distance) => Set("SmoothDistance", distance);
	public void SetMinBlobs(int blobs) => Set("MinBlobs", blobs);
	public void SetMaxBlobs(int blobs) => Set("MaxBlobs", blobs);
	public void SetMix(string mix) => Set("Mix", mix);
	public void SetTerrainType(string terrain) => Set("TerrainType", terrain);
	public void AddToClass(Class cls) => Set("Class", cls.Name);
	public void AddConstraint(Constraint constraint) => Set("Constraint", constraint.Name);
	public void SetAsPlayersArea(int player) => Set("Player", player);
	public void SetToPlayerLoc(int player) => Set("PlayerLoc", player);
	public void SetWarnFailure(bool warn) => Set("WarnFailure", warn);
	public void SetQuest(bool quest) => Set("Quest", quest);
	public void Build() => mMap.AreasBuilt.Add(this);
}

public class ObjectDef
{
	public int mID;
	protected readonly RandomMap mMap = RandomMap.Current;
	protected readonly string mName;
	protected readonly List<string> mItems = new List<string>();

	public ObjectDef(string name)
	{
		mName = name;
		mID = mMap.mDefCount++;
	}

	public bool AddItem(string proto, int count, float clusterDistance)
	{
		for (int i = 0; i < count; i++)
			mItems.Add(proto);
		return proto != "";
	}

	public void AddToClass(Class cls) { }
	public void AddConstraint(Constraint constraint) { }
	public void SetQuestTargetIndicator(string effect) { }
	public void SetMinDistance(float distance) { }
	public void SetMaxDistance(float distance) { }

	// Each of the count placements goes to its own point inside the area.
	public void PlaceInArea(int player, Area area, int count)
	{
		for (int i = 0; i < count; i++)
			PlaceAtLoc(player, area.mX + Offset(area.mHalfWidth), area.mZ + Offset(area.mHalfWidth), 1);
	}

	private float Offset(float halfWidth) => (float)(mMap.Random.NextDouble() * 2 - 1) * halfWidth;

	public void PlaceAtAreaLoc(int player, Area area, int count) => PlaceAtLoc(player, area.mX, area.mZ, count);

	// x and z are fractions of the map.
	public void PlaceAtLoc(int player, float x, float z, int count)
	{
		for (int i = 0; i < count; i++)
			foreach (string proto in mItems)
				mMap.AddUnit(mID, mName, proto, player, x, z);
	}

	public int GetUnitPlacedOfPlayer(int player) => mMap.Units.Find(u => u.Def == mID && u.Owner == player)?.Id ?? -1;
}

// A grouping places as one unit whose proto is its grouping file.
public class Grouping : ObjectDef
{
	public Grouping(string name, string groupingFile) : base(name) { mItems.Add(groupingFile); }

	public void SetGroupingPlaceOffMapOK(bool ok) { }
	public void SetRotationType(GroupingRotationType rotation) { }
	public void SetRotateUnitOrientations(bool rotate) { }
}
