// Stand-in for Vuforia: SpotsDistanceController only says `using Vuforia;`, so the namespace is all it needs.
namespace Vuforia { }
