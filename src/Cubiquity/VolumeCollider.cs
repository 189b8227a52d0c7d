/*
 * Base for volume colliders that raises hasChanged whenever the component is enabled or disabled.
 */
using UnityEngine;
using Cubiquity;
using Cubiquity.Impl;

namespace Cubiquity
{
	public abstract class VolumeCollider : MonoBehaviour
	{		
		[System.NonSerialized]
		public bool hasChanged = true;

		[SerializeField]
		private bool mUseInEditMode;
		public bool useInEditMode
		{
			get { return mUseInEditMode; }
			set { 
				if(mUseInEditMode != value) {
					mUseInEditMode = value;
					// Only a real change reaches this, and it needs a Volume on the same
					// GameObject.
					this.gameObject.GetComponent<Volume>().RequestFlushInternalData();
				}
			}
		}
		
		void OnEnable()
		{
			hasChanged = true;
		}
		
		void OnDisable()
		{
			hasChanged = true;
		}

		void Start()
		{
		}
	}
}
