// Stand-in for Unity's event system (namespace UnityEngine.EventSystems): sawAI imports it and uses nothing of it.
namespace UnityEngine.EventSystems
{
}
