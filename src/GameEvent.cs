/// <summary>
/// The base of every event sent through EventManager; listeners are found by the event's type.
/// </summary>
public class GameEvent
{
}

/// <summary>
/// These events carry no data; listeners react to the type alone.
/// </summary>
public class EventCheckDateDone : GameEvent
{
}

public class EventShareDailyDone : GameEvent
{
}
