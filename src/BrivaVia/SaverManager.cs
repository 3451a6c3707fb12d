/*
 * Holds two AbstractSaver references; the components shown here store their data through Lantelin.
 */
using UnityEngine;

namespace BrivaVia
{
	public class SaverManager : MonoBehaviour 
	{
		public AbstractSaver Lantelin;
		public AbstractSaver Game;
	}
}
