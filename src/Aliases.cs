// Names under which the scripts call classes that stand in src/ under another name.

// Logging: the sink Logger creates before Output wakes.
global using DefaultOutput = GALROLIA3.UnityOutput;

// Pools.
global using T_6324229 = ObjectPool;
global using PoolElement = PooledObject;

// Logging: the static front and the in-game console.
global using T_EF48DC26 = CoreUtils.Logger;

// The central game manager.
global using T_A6E913D1 = GameManager;
