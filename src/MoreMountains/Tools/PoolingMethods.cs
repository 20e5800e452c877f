using UnityEngine;
using System.Collections.Generic;

namespace MoreMountains.Tools
{	
	/// <summary>
	/// List of current supported pooling methods
	/// </summary>
	public enum PoolingMethods { OriginalOrder, OriginalOrderSequential, RandomBetweenObjects, RandomPoolSizeBased }
}
