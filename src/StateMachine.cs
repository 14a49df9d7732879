//角色的状态机
public class StateMachine
{
    public State CurrentState;

    public void ChangeState<T>(object param) where T : State, new()
    {
        CurrentState = new T();
    }
}

public class State
{
}

public class IdleState : State
{
}

public class RunState : State
{
}
