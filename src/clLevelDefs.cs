/*
 * Defines difficulty presets as plain data, each setting enemy spawn timing and limits, boss
 * rules, scroll speed and wave size. Each preset is built once as a static field, and the Levels
 * array exposes them by index.
 */
using UnityEngine;

public class clLevelDefs {

	public const float 	cDIFFICULTY_CHANGE_TIME_GAP 				= 0.0F; 
	public const float 	cSTATIC_MOTION_SPEED				 		= 1.0f;

	/// <summary>
	/// Each value is stored exactly as passed, with no range checks, and the fields are public and
	/// mutable, so editing a shared static preset changes it for every reader.
	/// </summary>
	public class clDifficultyDef{
		public float 		difficultyLevelTimeToLive; 
		public float 		minTimeToNewEnemy;
		public float 		rangeTimeToNewEnemy;
		public int 			maxEnemyCount;
		public int 			minEnemyLevelAllowed;
		public int 			maxEnemyLevelAllowed;
		public bool 		allowBoss;						// Under this difficulty level allow boss or not
		public float 		bossTimeInterval;
		public int 			maxBossAppear;					// -1 = unlimited; 0 = none
		public float 		defaultScrollFactor;
		public int 			waveEnemyCount;					// 1 = disable, 2 multi-attack from multiple enemies
		

		public clDifficultyDef (float difficultyLevelTimeToLive, float minTimeToNewEnemy, 
			float rangeTimeToNewEnemy, int maxEnemyCount, int minEnemyLevelAllowed, int maxEnemyLevelAllowed,
			bool allowBoss, 	float bossTimeInterval, int maxBossAppear, float defaultScrollFactor, int waveEnemyCount) {
			
			this.difficultyLevelTimeToLive 		= difficultyLevelTimeToLive;
			this.minTimeToNewEnemy 				= minTimeToNewEnemy;
			this.rangeTimeToNewEnemy 			= rangeTimeToNewEnemy;
			this.maxEnemyCount 					= maxEnemyCount;
			this.minEnemyLevelAllowed			= minEnemyLevelAllowed;
			this.maxEnemyLevelAllowed			= maxEnemyLevelAllowed;
			this.allowBoss						= allowBoss;
			this.bossTimeInterval				= bossTimeInterval;
			this.maxBossAppear					= maxBossAppear;					// -1 = unlimited; 0 = none
			this.defaultScrollFactor			= defaultScrollFactor;
			this.waveEnemyCount					= waveEnemyCount;					// 1 = disable, 2 multi-attack from multiple enemies
		}

	};

	// Don't touch the Level0. Lets dummies start with it


	public static clDifficultyDef Level0 = new clDifficultyDef (999.0f, 0.0F, 0.0F, 1, 0, 1, false, 0, 1, 1.0f, 1);
	/// <summary>
	/// Lasts 15, allows up to 3 enemies at levels 0 to 1, no boss, and uses waves of 2 enemies.
	/// </summary>
	public static clDifficultyDef Level1 = new clDifficultyDef ( 15.0f, 1.0F, 1.0F, 3, 0, 1, false, 0, 1, 1.0f, 2);
	public static clDifficultyDef Level2 = new clDifficultyDef ( 16.0f, 0.8F, 0.25F, 3, 0, 1, false, 0, 1, 1.0f, 3);


	/// <summary>
	/// Index order follows this list, which holds Level0 alone, so Level1 and Level2 are reached
	/// only through their own fields.
	/// </summary>
	public static clDifficultyDef[] Levels = new clDifficultyDef[] {
		Level0, 
	};


}
