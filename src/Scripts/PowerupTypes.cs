//! The power-ups, kept in the PlayerPrefs as "powerup" + type
public enum PowerupTypes {
	TYPE_POLICE = 0,
	TYPE_LIFE = 1
}
