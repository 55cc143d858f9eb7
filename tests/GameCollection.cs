using Xunit;

// The game's statics carry over between tests, so every test runs in this one collection, in turn.
[CollectionDefinition("Game", DisableParallelization = true)]
public class GameCollection { }
