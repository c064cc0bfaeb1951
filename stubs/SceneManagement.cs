// Stand-in for UnityEngine.SceneManagement, which PathController names; nothing in it is called.
namespace UnityEngine.SceneManagement;

public static class SceneManager { }
