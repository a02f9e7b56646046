/*
 * Orders entries by totalstrength, so a sorted list runs from weakest to strongest.
 */
using UnityEngine;

public class LeagueSorting :System.IComparable<LeagueSorting> 
{
		
		
		public int totalstrength;
		
		
		
		public LeagueSorting(int TotalStrength)
		{
				
				totalstrength=TotalStrength;
				
				
		}
		
		
		public int CompareTo(LeagueSorting other)
		{
				
				if(other == null)
				{
						
						return 1;
						
				}
				
				
				// A null other sorts first; for example 30 against 50 returns -20, putting 30
				// before 50.
				return totalstrength - other.totalstrength;
				
		}
}
