/// <summary>
/// Abstract contract of Reset, Load and Save for persisted data holders.
/// </summary>
public abstract class DataManager {
	public abstract void Reset();
	public abstract void Load();
	public abstract void Save();
}
