/*
 * Spawns one enemy of the colour given by type at this object's position and rotation when
 * StartLoading is called, then sets its life, speeds and damage. LoadBody must run before
 * LoadStats, because LoadStats writes to the EnemyScript that LoadBody finds on the new instance.
 */
using UnityEngine;

public class SpawnEnemyScript : MonoBehaviour
{
	private const int TYPE_GREEN = 0;
	private const int TYPE_BLUE = 1;
	private const int TYPE_RED = 2;
	public int type;
	private GameObject m_go;
	private EnemyScript m_es;

	private void LoadBody()
	{
		var l_str = string.Empty;
		switch (type)
		{
			case TYPE_GREEN:
				l_str = "prefabs/enemy/green/enemy";
				break;
			case TYPE_BLUE:
				l_str = "prefabs/enemy/blue/enemy";
				break;
			case TYPE_RED:
				l_str = "prefabs/enemy/red/enemy";
				break;
		}
		m_go = Instantiate(Resources.Load(l_str)) as GameObject;
		m_go.transform.position = transform.position;
		m_go.transform.rotation = transform.rotation;
		m_es = m_go.GetComponent(typeof(EnemyScript)) as EnemyScript;
		// The spawned enemy is given the same type value as this spawner.
		m_es.type = type;
	}

	private void LoadStats()
	{
		// A type outside 0 to 2 leaves every stat unchanged.
		switch (type)
		{
			case TYPE_GREEN:
				// The colours differ only in life (300, 400, 500) and damage (30, 50, 80). Life
				// starts equal to maxLife, so each enemy begins at full health.
				m_es.maxLife = 300;
				m_es.life = m_es.maxLife;
				m_es.moveSpeed = 2.0f;
				m_es.attackSpeed = 1.5f;
				m_es.damage = 30;
				break;
			case TYPE_BLUE:
				m_es.maxLife = 400;
				m_es.life = m_es.maxLife;
				m_es.moveSpeed = 2.0f;
				m_es.attackSpeed = 1.5f;
				m_es.damage = 50;
				break;
			case TYPE_RED:
				m_es.maxLife = 500;
				m_es.life = m_es.maxLife;
				m_es.moveSpeed = 2.0f;
				m_es.attackSpeed = 1.5f;
				m_es.damage = 80;
				break;
		}
	}

	public void StartLoading()
	{
		LoadBody();
		LoadStats();
	}
}
