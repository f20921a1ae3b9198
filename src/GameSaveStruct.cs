/*
 * Serializable holder of saved progress as public ints and an int array.
 */
using System;

[Serializable]
public class GameSaveStruct
	{
		public int highwayracer_record;




		public int nitro;
		
		public int freeride;
		
		public int slowmotion;

		public int [] cars;
		
		public int selectedcar;
		
		public int testtrack1;
		
		public int testtrack2;

	}
