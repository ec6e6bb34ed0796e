// A stand-in for the PoolManager plug-in's namespace, which the level scripts import but whose
// types they don't use. An empty namespace is known only inside its own assembly, hence here.
namespace PathologicalGames { }
