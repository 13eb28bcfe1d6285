/*
 * Holds a grid of bit-flag cell states (wires, following wires, function blocks, connector ends,
 * reserved-zone levels) and routes one connector through it. The route comes from a shortest-path
 * search over states made of a cell plus an arrival side. Each of the four sides keeps its own
 * queue, linked through DijkstraPoint and sorted by cost plus a remaining-cost estimate. The
 * caller sets xdeb, ydeb, xfin and yfin, calls InitDijkstraPath, then FindDijkstraPath, then
 * GetPath, which walks the stored arrival directions back from the end cell to list the corners.
 * The table can also be written as text, saved and loaded in a 3-byte-per-cell format, or exported
 * as a one-byte-per-cell grid with a header.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Drawing;
using System.IO;

namespace AtvLogicSyncFusionHmi {
	/// <summary>
	/// Table de calcul d'itinéraire d'un connecteur
	/// </summary>

	public class ExtendedDiagramTable{

		/// <summary>
		/// Initialise une nouvelle instance de la classe ExtendedDiagramTable
		/// </summary>
		/// <param name="height">Hauteur</param>
		/// <param name="width">Largeur</param>
		public ExtendedDiagramTable(int height, int width){
			// The array has two spare rows and columns beyond Height and Width. The file routines
			// use indices 0 to Height and 0 to Width inclusive, which stays inside this margin.
			this.diagramTable = new int[height+2, width+2];
			this.Height = height;
			this.Width = width;
			// These masks join the four direction bits of one family so that a single bitwise AND
			// tests a cell. ReservedZone covers bits 0x10000 to 0x800000, the eight Reserved
			// flags.
			this.allDirFollow = Convert.ToInt32 (CellState.UpFollow| CellState.RightFollow| CellState.DownFollow| CellState.LeftFollow);
			this.allDirNotFollow = Convert.ToInt32 (CellState.Up| CellState.Right| CellState.Down| CellState.Left);
			this.ReservedZone = Convert.ToInt32 (CellState.Reserved1| CellState.Reserved2| CellState.Reserved3| CellState.Reserved4| CellState.Reserved5| CellState.Reserved6| CellState.Reserved7| CellState.Reserved8);
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe ExtendedDiagramTable from a file
		/// </summary>
		/// <param name="fileName">Nom du fichier</param>
		
		public ExtendedDiagramTable(string fileName){
			// The masks are set before FromFile2, which takes Height and Width from the file
			// header and allocates the array itself.
			this.allDirFollow = Convert.ToInt32 (CellState.UpFollow| CellState.RightFollow| CellState.DownFollow| CellState.LeftFollow);
			this.allDirNotFollow = Convert.ToInt32 (CellState.Up| CellState.Right| CellState.Down| CellState.Left);
			this.ReservedZone = Convert.ToInt32 (CellState.Reserved1| CellState.Reserved2| CellState.Reserved3| CellState.Reserved4| CellState.Reserved5| CellState.Reserved6| CellState.Reserved7| CellState.Reserved8);
			this.FromFile2(fileName);
		}

		/// <summary>
		/// Propriété donnant le contenu d'une case
		/// </summary>
		/// <param name="i">Coordonnée X</param>
		/// <param name="j">Coordonnée Y</param>
		/// <returns>Contenu d'une case</returns>

		public int this[int i, int j] {
			// i is the first array index and j the second, which the search uses as [row, column].
			// Only the upper bounds are checked here, and an index above them reads as 0.
			get {
				if (i <= this.diagramTable.GetUpperBound (0) && j <= this.diagramTable.GetUpperBound (1)) {
					return this.diagramTable [i, j];
				}
				else
					return 0;
			}
			// Writes outside the array are dropped without error.
			set {
				if (i >= 0 && i <= this.diagramTable.GetLength (0)-1 && j >=0 && j <=  this.diagramTable.GetLength (1)-1) {
					this.diagramTable [i, j] = value;
				}
			}
		}

		/// <summary>
		/// Convertit une position du diagramme en position dans la table
		/// </summary>
		/// <param name="pt">Position</param>
		/// <returns>Position dans la table d'itinéraire</returns>

		public Point ConvertDiagramToTablePoint(PointF pt){
			// The margin is removed and the rest is divided by the cell size, then truncated by
			// the int cast. For example, with PageYMargin 10, PageSquare 5 and pt.Y 37 this gives
			// (37 - 10) / 5 = 5.4, so row 5. A point left of or above the margin clamps to 0.
			float y = (pt.Y - (this.PageYMargin))/this.PageSquare;
			float x = (pt.X - (this.PageXMargin))/this.PageSquare;
			if (x < 0) { x = 0; }
			if (y < 0) { y = 0; }
			// The returned Point carries the row in X and the column in Y, the same [row, column]
			// order the table uses.
			return new Point ((int)y, (int)x);
		}

		/// <summary>
		/// Rebuilds the route found by FindDijkstraPath, walking from the end cell back to the
		/// start. Points are relative to the start cell and scaled by PageSquare, and a point is
		/// added only where the direction changes. The result is an empty list when calcul is null,
		/// that is, before InitDijkstraPath.
		/// </summary>
		public List<PointF> GetPath(){
			List<PointF> result = new List<PointF> (this.calcul != null ? this.calcul.Count : 0);
			if (this.calcul != null) {
				DijkstraPoint curpt;
				int id;
				int x = this.xfin;
				int y = this.yfin;
				Direction dir = Direction.Right;
				Direction newDir = Direction.None;

				// This is the same key that InitDijkstraPath and FindDijkstraPath use for the
				// cells they add. For example, Width 20, x 3, y 2 gives 3 + 2 * 20 = 43.
				id = x + y * this.Width;
				if (this.calcul.TryGetValue (id, out curpt)) {
					// The end cell is the first point. For example, start (2,1), end (6,4) and
					// PageSquare 10 give (40, 30).
					result.Add (new PointF ((this.xfin - this.xdeb) * PageSquare, (this.yfin - this.ydeb) * PageSquare));
					// DijkstraPoint.Infinity stands for "not reached from this side". The first side
					// that was reached picks the direction the wire arrived in.
					if (curpt.UpDistance != DijkstraPoint.Infinity) {
						dir = Direction.Up;
						newDir = curpt.UpDirection;
						// The search moves up by decreasing y, so stepping back from an upward
						// arrival adds 1 to y. The other three branches mirror this.
						++y;
					} else if (curpt.DownDistance != DijkstraPoint.Infinity) {
						dir = Direction.Down;
						newDir = curpt.DownDirection;
						--y;
					} else if (curpt.LeftDistance != DijkstraPoint.Infinity) {
						dir = Direction.Left;
						newDir = curpt.LeftDirection;
						++x;
					} else if (curpt.RightDistance != DijkstraPoint.Infinity) {
						dir = Direction.Right;
						newDir = curpt.RightDirection;
						--x;
					}
				}
				// The id is recomputed after the first backward step so that the loop starts on
				// the preceding cell.
				id = x + y * this.Width;
				while (this.calcul.TryGetValue (id, out curpt)) {
					// A straight run keeps the same direction and adds no point, so only the
					// corners are emitted.
					if (dir != newDir) {
						result.Add (new PointF ((x - this.xdeb) * PageSquare, (y - this.ydeb) * PageSquare));
					}
					dir = newDir;
					switch (newDir) {
						case Direction.Up:
							newDir = curpt.UpDirection;
							y++;
							break;
						case Direction.Down:
							newDir = curpt.DownDirection;
							y--;
							break;
						case Direction.Left:
							newDir = curpt.LeftDirection;
							x++;
							break;
						case Direction.Right:
							newDir = curpt.RightDirection;
							x--;
							break;
						case Direction.None:
							;
							break;
					}

					// InitDijkstraPath gives the start cell a RightDirection of None, so the walk
					// stops when it reaches the start.
					if (newDir == Direction.None) {
						break;
					}
					id = x + y * this.Width;
				}
				// (0, 0) is the start cell itself in these relative coordinates.
				result.Add (new PointF (0f, 0f));
			}

			return result;
		}

		/// <summary>
		/// Must run after xdeb, ydeb, xfin and yfin are set, and before FindDijkstraPath. Only the
		/// Right queue is seeded, with distance and weight 0. The first pivot is therefore the
		/// start cell, treated as reached while moving right.
		/// </summary>
		public void InitDijkstraPath () {
			this.calcul = new Dictionary<int, DijkstraPoint> ();
			// Resetting oldDirection means SelectPivot starts without a tie preference for any
			// queue.
			this.oldDirection = Direction.None;
			this.first_left = null;
			this.first_up = null;
			this.first_down = null;
			this.first_right = new DijkstraPoint (this.xdeb, this.ydeb, (this.xdeb + (this.ydeb * this.Width)));
			this.first_right.RightDistance = 0;
			this.first_right.RightWeight = 0;
			this.first_right.RightDirection = Direction.None;
			this.calcul.Add (this.first_right.Id, this.first_right);

		}


		/// <summary>
		/// Search over states made of (cell, arrival direction), so a bend can be priced at the
		/// cell where it happens. Returns the cost to reach xfin, yfin, or DijkstraPoint.Infinity
		/// when the queues run dry or the step limit is hit.
		/// </summary>
		public int FindDijkstraPath(){
			// result holds the cost of each neighbour being tried and, at the goal, the returned
			// cost.
			int result = 0;
			int lastDistance = 0;
			// A cell blocks a vertical move if it is a FunctionBlockNOK or already holds an Up or
			// Down wire. horizontalBlock does the same for Left and Right. A new wire may
			// therefore cross a perpendicular wire but not run along one.
			int verticalAdv = Convert.ToInt32 (CellState.Up | CellState.Down);
			int verticalBlock = Convert.ToInt32 (CellState.FunctionBlockNOK) | verticalAdv;
			int horizontalBlock = Convert.ToInt32 (CellState.FunctionBlockNOK) | Convert.ToInt32 (CellState.Right | CellState.Left);
			// This caps the work at roughly four states per cell. Because the loop starts at 2, a
			// 10x10 grid allows at most 398 pivots.
			for (int i = 2; i < (this.Width * this.Height) * 4; i++) {
				DijkstraPoint pt;
				// SelectPivot removes the cheapest queue head and marks that side of the cell as
				// settled. The side it returns is kept as a tie preference for the next call.
				Direction dir = this.SelectPivot (out pt, this.oldDirection);

				this.oldDirection = dir;
				if (pt == null) {
					return DijkstraPoint.Infinity;
				}

				int y = pt.Y;
				int x = pt.X;
				int id;

				// The goal test is made when the end cell is taken as a pivot. The cost returned
				// is the first finite side in the order Up, Down, Left, Right, which is the same
				// order GetPath uses, and not necessarily the side just removed.
				if (x == this.xfin && y == this.yfin) {
					if (pt.UpDistance != DijkstraPoint.Infinity) {
						result = pt.UpDistance;
					} else if (pt.DownDistance != DijkstraPoint.Infinity) {
						result = pt.DownDistance;
					} else if (pt.LeftDistance != DijkstraPoint.Infinity) {
						result = pt.LeftDistance;
					} else if (pt.RightDistance != DijkstraPoint.Infinity) {
						result = pt.RightDistance;
					} 
					return result;
				}

				// lastDistance is the cost to reach the pivot along the side it was removed from.
				switch (dir) {
				case Direction.Up:
					lastDistance = pt.UpDistance;
					break;
				case Direction.Down:
					lastDistance = pt.DownDistance;
					break;
				case Direction.Left:
					lastDistance = pt.LeftDistance;
					break;
				case Direction.Right:
					lastDistance = pt.RightDistance;
					break;
				}

				//Test case à coté haut

				if (dir != Direction.Down && y > 0 && (this.diagramTable [y - 1, x] & verticalBlock) == 0) {
					id = x + (y - 1) * this.Width;
					DijkstraPoint newpt;
					// Cells are created the first time they are reached. Each id has one
					// DijkstraPoint shared by all four sides, and each side keeps its own
					// distance, weight, direction, queue links and pivot flag.
					if (!this.calcul.TryGetValue (id, out newpt)) {
						newpt = new DijkstraPoint (x, y - 1, id);
						this.calcul.Add (id, newpt);
					}
					// A side already marked as pivot is settled and is not relaxed again.
					if (!newpt.UpPivot) {
						// The step cost is the weight of the cell being entered, so entering an
						// empty cell adds MALUS_EMPTY_SQUARE (2 by default).
						result = lastDistance + this.CalculateCellWeight (newpt.X, newpt.Y);
						// Penalties apply only when the pivot cell has no Follow bits, so turning
						// or going the wrong way along a following wire costs nothing extra.
						if ((this.diagramTable [pt.Y, pt.X] & this.allDirFollow) == 0) {
							// Moving up while the end lies further down adds
							// MALUS_WRONG_DIRECTION.
							if (this.yfin > newpt.Y) {
								result += this.MALUS_WRONG_DIRECTION;
							}

							// A change of direction at the pivot adds MALUS_BEND, plus
							// MALUS_BEND_IN_RESERVED_ZONE if the pivot is reserved. With the
							// defaults, turning up from Right into an empty cell with the end
							// above adds 2 + 75 = 77, or 177 in a reserved pivot.
							if (dir != Direction.Up) {
								result += this.MALUS_BEND;
								if ((this.diagramTable [pt.Y, pt.X] & this.ReservedZone) != 0) {
									result += this.MALUS_BEND_IN_RESERVED_ZONE;
								}
							}
						}

						// The relax happens only on a strictly lower cost. ChangeWeightUp then
						// moves the point to its new place in the Up queue.
						if (result < newpt.UpDistance) {
							this.ChangeWeightUp (newpt, pt, result, dir);
						}
					}
				}
				//Test case a coté bas
				if (dir != Direction.Up && y < (this.Height - 1) && (this.diagramTable [y + 1, x] & verticalBlock) == 0) {
					id = x + (y + 1) * this.Width;
					DijkstraPoint newpt;
					if (!this.calcul.TryGetValue (id, out newpt)) {
						newpt = new DijkstraPoint (x, y + 1, id);
						this.calcul.Add (id, newpt);
					}
					if (!newpt.DownPivot) {
						result = lastDistance + this.CalculateCellWeight (newpt.X, newpt.Y);
						if ((this.diagramTable [pt.Y, pt.X] & this.allDirFollow) == 0) {
							if (this.yfin < newpt.Y) {
								result += this.MALUS_WRONG_DIRECTION;
							}
							if (dir != Direction.Down) {
								result += this.MALUS_BEND;
								if ((this.diagramTable [pt.Y, pt.X] & this.ReservedZone) != 0) {
									result += this.MALUS_BEND_IN_RESERVED_ZONE;
								}
							}
						}

						if (result < newpt.DownDistance) {
							this.ChangeWeightDown (newpt, pt, result, dir);
						}
					}
				}


				//Test case a droite
				if (dir != Direction.Left && x < (this.Width - 1) && (this.diagramTable [y, x + 1] & horizontalBlock) == 0) {
					id = (x + 1) + y * this.Width;
					DijkstraPoint newpt;
					if (!this.calcul.TryGetValue (id, out newpt)) {
						newpt = new DijkstraPoint (x + 1, y, id);
						this.calcul.Add (id, newpt);
					}
					if (!newpt.RightPivot) {
						result = lastDistance + this.CalculateCellWeight (newpt.X, newpt.Y);
						if ((this.diagramTable [pt.Y, pt.X] & this.allDirFollow) == 0) {
							if (this.xfin < newpt.X) {
								result += this.MALUS_WRONG_DIRECTION;
							}

							if (dir != Direction.Right) {
								result += this.MALUS_BEND;
								if ((this.diagramTable [pt.Y, pt.X] & this.ReservedZone) != 0) {
									result += this.MALUS_BEND_IN_RESERVED_ZONE;
								}
							}
						}
						if (result < newpt.RightDistance) {
							this.ChangeWeightRight (newpt, pt, result, dir);
						}
					}
				}
				//Test case a gauche
				if (dir != Direction.Right && x > 0 && (this.diagramTable [y, x - 1] & horizontalBlock) == 0) {
					id = (x - 1) + y * this.Width;
					DijkstraPoint newpt;
					if (!this.calcul.TryGetValue (id, out newpt)) {
						newpt = new DijkstraPoint (x - 1, y, id);
						this.calcul.Add (id, newpt);
					}
					if (!newpt.LeftPivot) {
						result = lastDistance + this.CalculateCellWeight (newpt.X, newpt.Y);
						if ((this.diagramTable [pt.Y, pt.X] & this.allDirFollow) == 0) {
							if (this.xfin > newpt.X) {
								result += this.MALUS_WRONG_DIRECTION;
							}

							if (dir != Direction.Left) {
								result += this.MALUS_BEND;
								if ((this.diagramTable [pt.Y, pt.X] & this.ReservedZone) != 0) {
									result += this.MALUS_BEND_IN_RESERVED_ZONE;
								}
							}
						}

						if (result < newpt.LeftDistance) {
							this.ChangeWeightLeft (newpt, pt, result, dir);
						}
					}
				}
			}
			// Hitting the step limit gives the same Infinity result as empty queues.
			return DijkstraPoint.Infinity;
		}

		/// <summary>
		/// The first matching rule wins. Any Follow bit gives MALUS_WIRE_FOLLOW. Otherwise any
		/// plain direction bit gives MALUS_WIRE_NOT_FOLLOW. Otherwise reserved bits give a scaled
		/// cost, a FunctionBlockOK cell gives MALUS_RESERVED_BASE, and anything else gives
		/// MALUS_EMPTY_SQUARE.
		/// </summary>
		private int CalculateCellWeight(int x, int y){
			int state = this.diagramTable [y, x];
			if ((state & this.allDirFollow) != 0) {
				return MALUS_WIRE_FOLLOW;
			}
			if ((state & this.allDirNotFollow) != 0) {
				return MALUS_WIRE_NOT_FOLLOW;
			}
			if ((state & this.ReservedZone) != 0) {
				// Dividing by 65536 shifts the reserved bits down to 1..255. Reserved1|Reserved2
				// (0x30000) gives 3, so 40 + 3 = 43 with the defaults, and Reserved8 alone gives
				// 40 + 128 = 168.
				return (MALUS_RESERVED_BASE + ((state & this.ReservedZone)/65536)*MALUS_RESERVED_FACTOR);
			}
			if ((state & Convert.ToInt32 (CellState.FunctionBlockOK)) != 0) {
				return MALUS_RESERVED_BASE;
			}
			return this.MALUS_EMPTY_SQUARE;
		}

		/// <summary>
		/// Estimates the cost still to come as the Manhattan distance times a per-cell cost, plus
		/// bend and wrong-direction penalties picked by where the end lies and the current
		/// direction. For example, from (2,3) moving Right to an end at (7,3) on empty cells: 5 * 2
		/// = 10, plus 0 from the positive-diffX table, gives 10.
		/// </summary>
		private int CalculateRemainingWeight(Direction dir, int x, int y, bool bFollow){
			int diffX = this.xfin - x;
			int diffY = this.yfin - y;
			int remainingWeight = System.Math.Abs (diffX) + System.Math.Abs (diffY);
			if (bFollow) {
				remainingWeight *= this.MALUS_WIRE_FOLLOW;
			} else {
				remainingWeight *= this.MALUS_EMPTY_SQUARE;
			}

			// The sign of diffX chooses the helper, and each helper then branches on the sign of
			// diffY and on dir.
			if (diffX == 0) {
				remainingWeight = this.CalculateRemainingWeightXDiffZero (dir, diffY, remainingWeight);
			}
			else if (diffX > 0) {
				remainingWeight = this.CalculateRemainingWeightXDiffPositive (dir, diffY, remainingWeight);
			}
			else {
				remainingWeight = this.CalculateRemainingWeightXDiffNegative (dir, diffY, remainingWeight);
			}

			return remainingWeight;
		}

		/// <summary>
		/// Used when the end lies at a smaller x. The estimate grows by a multiple of MALUS_BEND
		/// and, for some directions, MALUS_WRONG_DIRECTION. None matches no case, so it leaves the
		/// estimate unchanged.
		/// </summary>
		private int CalculateRemainingWeightXDiffNegative (Direction dir, int diffY, int remainingWeight)
		{
			if (diffY == 0) {
				switch (dir) {
				case Direction.Up:
					remainingWeight += 3 * this.MALUS_BEND;
					break;
				case Direction.Down:
					remainingWeight += 3 * this.MALUS_BEND;
					break;
				case Direction.Left:
					remainingWeight += 4 * this.MALUS_BEND;
					break;
				case Direction.Right:
					remainingWeight += 4 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				}
			}
			else if (diffY > 0) {
				switch (dir) {
				case Direction.Up:
					remainingWeight += 3 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Down:
					remainingWeight += 3 * this.MALUS_BEND;
					break;
				case Direction.Left:
					remainingWeight += 2 * this.MALUS_BEND;
					break;
				case Direction.Right:
					remainingWeight += 4 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				}
			}
			else {
				switch (dir) {
				case Direction.Up:
					remainingWeight += 3 * this.MALUS_BEND;
					break;
				case Direction.Down:
					remainingWeight += 3 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Left:
					remainingWeight += 2 * this.MALUS_BEND;
					break;
				case Direction.Right:
					remainingWeight += 4 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				}
			}
			return remainingWeight;
		}

		/// <summary>
		/// Used when the end lies at a larger x. Heading Right on the end's row adds nothing.
		/// Heading Down or Up toward the end's row adds one bend.
		/// </summary>
		private int CalculateRemainingWeightXDiffPositive (Direction dir, int diffY, int remainingWeight)
		{
			if (diffY == 0) {
				switch (dir) {
				case Direction.Up:
					remainingWeight += 3 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Down:
					remainingWeight += 3 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Left:
					remainingWeight += 4 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Right:
					remainingWeight += 0 * this.MALUS_BEND;
					break;
				}
			}
			else if (diffY > 0) {
				switch (dir) {
				case Direction.Up:
					remainingWeight += 3 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Down:
					remainingWeight += 1 * this.MALUS_BEND;
					break;
				case Direction.Left:
					remainingWeight += 2 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Right:
					remainingWeight += 2 * this.MALUS_BEND;
					break;
				}
			}
			else {
				switch (dir) {
				case Direction.Up:
					remainingWeight += 1 * this.MALUS_BEND;
					break;
				case Direction.Down:
					remainingWeight += 3 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Left:
					remainingWeight += 2 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Right:
					remainingWeight += 2 * this.MALUS_BEND;
					break;
				}
			}
			return remainingWeight;
		}

		/// <summary>
		/// Used when the end is in the same column. Both branches add the same amounts, and diffY
		/// of 0 takes the else branch. Every direction includes MALUS_WRONG_DIRECTION, for example
		/// Left gives 2 * 75 + 75 = 225.
		/// </summary>
		private int CalculateRemainingWeightXDiffZero (Direction dir, int diffY, int remainingWeight)
		{
			if (diffY > 0) {
				switch (dir) {
				case Direction.Up:
					remainingWeight += 3 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Down:
					remainingWeight += 3 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Left:
					remainingWeight += 2 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Right:
					remainingWeight += 4 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				}
			}
			else  {
				switch (dir) {
				case Direction.Up:
					remainingWeight += 3 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Down:
					remainingWeight += 3 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Left:
					remainingWeight += 2 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				case Direction.Right:
					remainingWeight += 4 * this.MALUS_BEND + this.MALUS_WRONG_DIRECTION;
					break;
				}
			}
			return remainingWeight;
		}

		/// <summary>
		/// Each direction has its own queue sorted by weight, and only the four heads are compared.
		/// Starting from DijkstraPoint.Infinity means a head with that weight or more is never chosen.
		/// </summary>
		private Direction SelectPivot(out DijkstraPoint pivot, Direction old_dir){
			pivot = null;
			Direction result = Direction.None;
			int weight = DijkstraPoint.Infinity;
			int distance = 0;

			if (this.first_up != null) {
				if (old_dir == Direction.Up) {
					if (weight >= this.first_up.UpWeight) {
						weight = this.first_up.UpWeight;
						result = Direction.Up;
						distance = this.first_up.UpDistance;
					}
				} else {
					if (weight > this.first_up.UpWeight) {
						weight = this.first_up.UpWeight;
						result = Direction.Up;
						distance = this.first_up.UpDistance;
					}
				}
			}
			if (this.first_down != null) {
				if (old_dir == Direction.Down || distance < this.first_down.DownDistance) {
					if (weight >= this.first_down.DownWeight) {
						weight = this.first_down.DownWeight;
						result = Direction.Down;
						distance = this.first_down.DownDistance;
					}
				} else {
					if (weight > this.first_down.DownWeight) {
						weight = this.first_down.DownWeight;
						result = Direction.Down;
						distance = this.first_down.DownDistance;
					}
				}
			}
			if (this.first_left != null) {
				if (old_dir == Direction.Left || distance < this.first_left.LeftDistance) {
					if (weight > this.first_left.LeftWeight) {
						weight = this.first_left.LeftWeight;
						result = Direction.Left;
						distance = this.first_left.LeftDistance;
					}
				} else {
					if (weight > this.first_left.LeftWeight) {
						weight = this.first_left.LeftWeight;
						result = Direction.Left;
						distance = this.first_left.LeftDistance;
					}
				}
			}
			if (this.first_right != null) {
				if (old_dir == Direction.Right || distance < this.first_right.RightDistance) {
					if (weight >= this.first_right.RightWeight) {
						weight = this.first_right.RightWeight;
						result = Direction.Right;
						distance = this.first_right.RightDistance;
					}
				} else {
					if (weight > this.first_right.RightWeight) {
						weight = this.first_right.RightWeight;
						result = Direction.Right;
						distance = this.first_right.RightDistance;
					}
				}
			}

			// The chosen head is removed: its pivot flag is set, the queue head moves to its
			// successor, and the new head's back link is cleared.
			switch (result) {
			case Direction.Up:
				pivot = this.first_up;
				this.first_up.UpPivot = true;
				this.first_up = this.first_up.UpSuccessor;
				if (this.first_up != null) {
					this.first_up.UpPredecessor = null;
				}
				break;
			case Direction.Down:
				pivot = this.first_down;
				this.first_down.DownPivot = true;
				this.first_down = this.first_down.DownSuccessor;
				if (this.first_down != null) {
					this.first_down.DownPredecessor = null;
				}
				break;
			case Direction.Left:
				pivot = this.first_left;
				this.first_left.LeftPivot = true;
				this.first_left = this.first_left.LeftSuccessor;
				if (this.first_left != null) {
					this.first_left.LeftPredecessor = null;
				}
				break;
			case Direction.Right:
				pivot = this.first_right;
				this.first_right.RightPivot = true;
				this.first_right = this.first_right.RightSuccessor;
				if (this.first_right != null) {
					this.first_right.RightPredecessor = null;
				}
				break;
			// None means every head is null or weighs at least Infinity. The pivot is then null,
			// and FindDijkstraPath returns Infinity.
			case Direction.None:
				pivot = null;
				break;
			}
			return result;
		}

		/// <summary>
		/// Unlinks the point from the Up queue if it is queued, stores the new distance, weight and
		/// arrival direction, then inserts it in ascending UpWeight order.
		/// </summary>
		private void ChangeWeightUp(DijkstraPoint point, DijkstraPoint pivot, int distance, Direction dir){
			// A point at the head is removed by advancing the head.
			if (point == this.first_up) {
				this.first_up = point.UpSuccessor;
				if (this.first_up != null) {
					point.UpSuccessor.UpPredecessor = this.first_up;
					this.first_up.UpPredecessor = null;
				}
			} else {
				// A point whose UpDistance is still DijkstraPoint.Infinity was never queued on this
				// side, so there is nothing to unlink.
				if (point.UpDistance != DijkstraPoint.Infinity) {
					if (point.UpPredecessor != null) {
						point.UpPredecessor.UpSuccessor = point.UpSuccessor;
					}
					if (point.UpSuccessor != null) {
						point.UpSuccessor.UpPredecessor = point.UpPredecessor;
					}
				}
		}
			// The weight is the distance plus the estimate, computed from the pivot's coordinates,
			// with the follow flag taken from the point's own cell.
			point.UpWeight = distance + this.CalculateRemainingWeight (Direction.Up, pivot.X, pivot.Y, (this.diagramTable [point.Y, point.X] & this.allDirFollow) != 0);
			point.UpDirection = dir;
			point.UpDistance = distance;

			// The scan stops at the first node not lighter than the new weight, or at the tail.
			// The point goes after a lighter tail and otherwise before the stop node. For example,
			// in a queue of 10, 20, 30, a weight of 25 goes between 20 and 30, 40 goes after 30,
			// and 20 goes before the existing 20.
			DijkstraPoint point1 = this.first_up;
			DijkstraPoint point2 = null;

			if (this.first_up == null) {
				this.first_up = point;
			} else {
				int dist = point.UpWeight;
				while (point1.UpSuccessor != null && point1.UpWeight < dist) {
					point1 = point1.UpSuccessor;
				}
				point2 = point1.UpPredecessor;
				if (point1.UpWeight < point.UpWeight) {
					point.UpSuccessor = point1.UpSuccessor;
					point1.UpSuccessor = point;
					point.UpPredecessor = point1;
				} 
				else {
					if (point2 == null) {
						this.first_up = point;
						point.UpPredecessor = null;
					} else {
						point2.UpSuccessor = point;
						point.UpPredecessor = point2;
					}
					point.UpSuccessor = point1;
					point1.UpPredecessor = point;
				}
			}
		}

		/// <summary>
		/// Same unlink, update and sorted insert as ChangeWeightUp, on the Down links and fields.
		/// </summary>
		private void ChangeWeightDown(DijkstraPoint point, DijkstraPoint pivot, int distance, Direction dir){
			if (point == this.first_down) {
				this.first_down = point.DownSuccessor;
				if (this.first_down != null) {
					point.DownSuccessor.DownPredecessor = this.first_down;
					this.first_down.DownPredecessor = null;
				}
			} else {
				if (point.DownDistance != DijkstraPoint.Infinity) {
					if (point.DownPredecessor != null) {
						point.DownPredecessor.DownSuccessor = point.DownSuccessor;
					}
					if (point.DownSuccessor != null) {
						point.DownSuccessor.DownPredecessor = point.DownPredecessor;
					}
				}
			}
			point.DownWeight = distance + this.CalculateRemainingWeight (Direction.Down, pivot.X, pivot.Y, (this.diagramTable [point.Y, point.X] & this.allDirFollow) != 0);
			point.DownDirection = dir;
			point.DownDistance = distance;
			DijkstraPoint point1 = this.first_down;
			DijkstraPoint point2 = null;
			if (this.first_down == null) {
				this.first_down = point;
			} else {
				int dist = point.DownWeight;
				while (point1.DownSuccessor != null && point1.DownWeight < dist) {
					point1 = point1.DownSuccessor;
				}
				point2 = point1.DownPredecessor;
				if (point1.DownWeight < point.DownWeight) {
					point.DownSuccessor = point1.DownSuccessor;
					point1.DownSuccessor = point;
					point.DownPredecessor = point1;
				} 
				else {
					if (point2 == null) {
						this.first_down = point;
						point.DownPredecessor = null;
					} else {
						point2.DownSuccessor = point;
						point.DownPredecessor = point2;
					}
					point.DownSuccessor = point1;
					point1.DownPredecessor = point;
				}
			}
		}

		/// <summary>
		/// Same steps on the Left links and fields. The tail test compares with dist, which equals
		/// LeftWeight at that point.
		/// </summary>
		private void ChangeWeightLeft(DijkstraPoint point, DijkstraPoint pivot, int distance, Direction dir){
			if (point == this.first_left) {
				this.first_left = point.LeftSuccessor;
				if (this.first_left != null) {
					point.LeftSuccessor.LeftPredecessor = this.first_left;
					this.first_left.LeftPredecessor = null;
				}
			} else {
				if (point.LeftDistance != DijkstraPoint.Infinity) {
					if (point.LeftPredecessor != null) {
						point.LeftPredecessor.LeftSuccessor = point.LeftSuccessor;
					}
					if (point.LeftSuccessor != null) {
						point.LeftSuccessor.LeftPredecessor = point.LeftPredecessor;
					}
				}
			}
			point.LeftWeight = distance + this.CalculateRemainingWeight (Direction.Left, pivot.X, pivot.Y, (this.diagramTable [point.Y, point.X] & this.allDirFollow) != 0);
			point.LeftDirection = dir;
			point.LeftDistance = distance;
			DijkstraPoint point1 = this.first_left;
			DijkstraPoint point2 = null;
			if (this.first_left == null) {
				this.first_left = point;
			} else {
				int dist = point.LeftWeight;
				while (point1.LeftSuccessor != null && point1.LeftWeight < dist) {
					point1 = point1.LeftSuccessor;
				}
				point2 = point1.LeftPredecessor;
				if (point1.LeftWeight < dist) {
					point.LeftSuccessor = point1.LeftSuccessor;
					point1.LeftSuccessor = point;
					point.LeftPredecessor = point1;
				} 
				else {
					if (point2 == null) {
						this.first_left = point;
						point.LeftPredecessor = null;
					} else {
						point2.LeftSuccessor = point;
						point.LeftPredecessor = point2;
					}
					point.LeftSuccessor = point1;
					point1.LeftPredecessor = point;
				}
			}
		}

		/// <summary>
		/// Same steps on the Right links and fields, the queue InitDijkstraPath seeds.
		/// </summary>
		private void ChangeWeightRight(DijkstraPoint point, DijkstraPoint pivot, int distance, Direction dir){
			if (point == this.first_right) {
				this.first_right = point.RightSuccessor;
				if (this.first_right != null) {
					point.RightSuccessor.RightPredecessor = this.first_right;
					this.first_right.RightPredecessor = null;
				}
			} else {
				if (point.RightDistance != DijkstraPoint.Infinity) {
					if (point.RightPredecessor != null) {
						point.RightPredecessor.RightSuccessor = point.RightSuccessor;
					}
					if (point.RightSuccessor != null) {
						point.RightSuccessor.RightPredecessor = point.RightPredecessor;
					}
				}
			}
			point.RightWeight = distance + this.CalculateRemainingWeight (Direction.Right, pivot.X, pivot.Y, (this.diagramTable [point.Y, point.X] & this.allDirFollow) != 0);
			point.RightDirection = dir;
			point.RightDistance = distance;
			DijkstraPoint point1 = this.first_right;
			DijkstraPoint point2 = null;
			if (this.first_right == null) {
				this.first_right = point;
			} else {
				int dist = point.RightWeight;
				while (point1.RightSuccessor != null && point1.RightWeight < dist) {
					point1 = point1.RightSuccessor;
				}
				point2 = point1.RightPredecessor;
				if (point1.RightWeight < point.RightWeight) {
					point.RightSuccessor = point1.RightSuccessor;
					point1.RightSuccessor = point;
					point.RightPredecessor = point1;
				} 
				else {
					if (point2 == null) {
						this.first_right = point;
						point.RightPredecessor = null;
					} else {
						point2.RightSuccessor = point;
						point.RightPredecessor = point2;
					}
					point.RightSuccessor = point1;
					point1.RightPredecessor = point;
				}
			}
		}

		/// <summary>
		/// Two points match when both coordinates are equal, whatever their side data.
		/// </summary>
		protected bool checkright_find(DijkstraPoint pt1, DijkstraPoint pt2){
			if (pt1.X == pt2.X && pt1.Y == pt2.Y) { return true; }
			return false;
		}

		/// <summary>
		/// Walks the Right queue from its head, stopping at the tail or at the first point whose
		/// coordinates were already visited. first_right must be non-null.
		/// </summary>
		private void checkright(){
			List<DijkstraPoint> pts = new List<DijkstraPoint> ();
			DijkstraPoint pt = this.first_right;
			while( pt.RightSuccessor != null ){
				pt = pt.RightSuccessor;
				if (pts.Exists (pt1 => this.checkright_find(pt1, pt))) { break; }
				pts.Add (pt);
			}
		}

		/// <summary>
		/// Builds an "(x,y)-&gt;" chain of the Right queue, inserting an error marker wherever a
		/// successor's back link does not point to the node before it. first_right must be
		/// non-null.
		/// </summary>
		private void dumpright(){
			string str = "";
			DijkstraPoint pt = this.first_right;
			str += "(" + pt.X.ToString() + "," + pt.Y.ToString() + ")->";
			while( pt.RightSuccessor != null ){
				if (pt.RightSuccessor.RightPredecessor != pt) { 
					if( pt.RightSuccessor.RightPredecessor == null ){
						str += "[Erreur (null) <-]";
					}else{
						str += "[Erreur (" + pt.RightSuccessor.RightPredecessor.X.ToString() + "," + pt.RightSuccessor.RightPredecessor.Y.ToString() + ")<-]";
					} 
				}
				pt = pt.RightSuccessor;
				str += "(" + pt.X.ToString() + "," + pt.Y.ToString() + ")->";
			}
		}

		/// <summary>
		/// Cell values index a lookup table of 1024 * 1024 characters. Only the exact combinations
		/// listed get a symbol, so mixed flags, single wire bits and values of 1048576 or more
		/// print as spaces. The output has Height lines of Width characters.
		/// </summary>
		public override string ToString ()
		{
			char[] dictionary = new char[1024 * 1024];
			for (int i = 0; i < 1024 * 1024; i++) {
				dictionary [i] = ' ';
			}
			dictionary[Convert.ToInt32(CellState.Right | CellState.Left)] = '-'; //Horizontal link
			dictionary[Convert.ToInt32(CellState.Up | CellState.Down)] = '|'; //Vertical link
			dictionary[Convert.ToInt32(CellState.Up | CellState.Right | CellState.Down | CellState.Left)] = '#'; //Crossing link
			dictionary[Convert.ToInt32(CellState.RightFollow | CellState.LeftFollow)] = '~'; //Horizontal link following
			dictionary[Convert.ToInt32(CellState.UpFollow | CellState.DownFollow)] = ':'; //Vertical link following
			dictionary[Convert.ToInt32(CellState.UpFollow | CellState.RightFollow | CellState.DownFollow | CellState.LeftFollow)] = '@'; //Crossing link following
			dictionary[Convert.ToInt32(CellState.FunctionBlockOK)] = 'B';
			dictionary[Convert.ToInt32(CellState.FunctionBlockNOK)] = 'X';
			dictionary[Convert.ToInt32(CellState.ConnectorStart)] = 'S';
			dictionary[Convert.ToInt32(CellState.ConnectorEnd)] = 'E';

			StringBuilder str = new StringBuilder();
			for (int i = 0; i < this.Height; i++) {
				for (int j = 0; j < this.Width; j++) {
					str.Append(this.diagramTable[i,j] < dictionary.Length ? dictionary[this.diagramTable[i,j]] : ' ');
				}
				str.AppendLine();
			}
			return str.ToString();
		}

		/// <summary>
		/// Layout: 2-byte big-endian Height and Width, then (Height + 1) * (Width + 1) cells of 3
		/// big-endian bytes each. This keeps the low 24 bits, which hold every CellState flag.
		/// Height 300, for example, is written as bytes 1 and 44. Any exception is caught and
		/// discarded, so a failed save returns normally.
		/// </summary>
		public void ToFile2(string fileName){
			try{
				FileStream fsout = new FileStream (fileName, FileMode.Create, FileAccess.Write);
				fsout.WriteByte ((byte)(this.Height >> 8));
				fsout.WriteByte ((byte)(this.Height & 0x00ff));
				fsout.WriteByte ((byte)(this.Width >> 8));
				fsout.WriteByte ((byte)(this.Width & 0x00ff));
				for (int i = 0; i <= this.Height; i++) {
					for (int j = 0; j <= this.Width; j++) {
						fsout.WriteByte ((byte)((this.diagramTable [i, j] >> 16) & 0x00ff));
						fsout.WriteByte ((byte)((this.diagramTable [i, j] >> 8) & 0x00ff));
						fsout.WriteByte ((byte)((this.diagramTable [i, j]) & 0x00ff));
					}
				}
				fsout.Close ();
			}catch(Exception){
			}
		}

		/// <summary>
		/// Reads the layout ToFile2 writes and replaces the array with one sized Height + 2 by
		/// Width + 2. Unlike ToFile2, exceptions are not caught here.
		/// </summary>
		public void FromFile2(string fileName){
			FileStream fsin = new FileStream (fileName, FileMode.Open, FileAccess.Read);
			this.Height = (fsin.ReadByte () << 8) + fsin.ReadByte ();
			this.Width = (fsin.ReadByte () << 8) + fsin.ReadByte ();
			this.diagramTable = new int[this.Height + 2, this.Width + 2];
			for (int i = 0; i <= this.Height; i++) {
				for (int j = 0; j <= this.Width; j++) {
					this.diagramTable [i, j] = (fsin.ReadByte () << 16) + (fsin.ReadByte () << 8) + fsin.ReadByte ();
				}
			}
			fsin.Close ();
		}

		/// <summary>
		/// Sauvegarde le contenu de la table
		/// </summary>
		/// <param name="fileName">Nom du fichier de sauvegarde</param>

		public void ToFile(string fileName){
			// Writes a separate format: a header with the start and end cells, fixed parameter
			// bytes, then a 1000 by 1000 grid of CellFileState bytes. Start and end are found by
			// exact value match, so a cell with extra flags is not found. With several matches the
			// last in row order wins, and with none the position stays 0.
			FileStream fsout = new FileStream (fileName, FileMode.Create, FileAccess.Write);
			byte state;
			int startX = 0;
			int startY = 0;
			int endX = 0;
			int endY = 0;
			int size;

			for (int i = 0; i <= this.Height; i++) {
				for (int j = 0; j <= this.Width; j++) {
					if( this.diagramTable[i, j] == Convert.ToInt32(CellState.ConnectorStart) ) { 
						startX = j;
						startY = i; 
					}
					if( this.diagramTable[i, j] == Convert.ToInt32(CellState.ConnectorEnd) ) { 
						endX = j;
						endY = i; 
					}
				}
			}
			// Each coordinate takes two big-endian bytes: column first, then row.
			fsout.WriteByte ((byte)(startX >> 8)); //Header
			fsout.WriteByte ((byte)(startX & 0x00ff));
			fsout.WriteByte ((byte)(startY >> 8));
			fsout.WriteByte ((byte)(startY & 0x00ff));
			fsout.WriteByte ((byte)(endX >> 8));
			fsout.WriteByte ((byte)(endX & 0x00ff));
			fsout.WriteByte ((byte)(endY >> 8));
			fsout.WriteByte ((byte)(endY & 0x00ff));
			fsout.WriteByte ((byte)(0)); //Tabu 1
			fsout.WriteByte ((byte)(0));//Tabu 2
			fsout.WriteByte ((byte)(1)); //Tabu levels
			fsout.WriteByte ((byte)(2)); //Tabu type
			fsout.WriteByte ((byte)(0));//Grid type
			fsout.WriteByte ((byte)(0)); //Internal temp grid state
			// Written as four big-endian bytes, so 50000 (0xC350) gives 0, 0, 195, 80.
			size = 50000; //Spacing
			fsout.WriteByte ((byte)(size >> 24));
			fsout.WriteByte ((byte)(size >> 16));
			fsout.WriteByte ((byte)(size >> 8));
			fsout.WriteByte ((byte)(size & 0x00ff));
			fsout.WriteByte ((byte)(5));//Minimum border link spacing
			fsout.WriteByte ((byte)(3));//Link intelligence

			// Exactly 1,000,000 bytes are always written. Cells outside the table, wires, reserved
			// cells and any value that is not exactly a block flag are written as Empty.
			for (int i = 0; i < 1000; i++) {
				for (int j = 0; j < 1000; j++) {
					state = Convert.ToByte (CellFileState.Empty);
					if (i <= this.Height && j <= this.Width) {
						if (this.diagramTable [i, j] == Convert.ToInt32(CellState.FunctionBlockNOK)) {
							state = Convert.ToByte (CellFileState.BlockInvalid);
						}
						else if (this.diagramTable [i, j] == Convert.ToInt32(CellState.FunctionBlockOK)) {
							state = Convert.ToByte (CellFileState.BlockProtected);
						}
					}
					fsout.WriteByte (state);
				}
			}
			fsout.Close();
		}


		/// <summary>
		/// Etats de cases possibles dans les fichiers
		/// </summary>
		public enum CellFileState : byte {
			/// <summary>
			/// Byte codes for the exported grid. Note that Empty is 1 and BlockInvalid is 0.
			/// </summary>
			Empty = 1,
			BlockInvalid = 0,
			BlockProtected = 5,
		}

		/// <summary>
		/// Etats de cases possibles
		/// </summary>
		[Flags]
		public enum CellState {
			/// <summary>
			/// The low nibble holds the plain wire directions and the next nibble the following
			/// wires. 0x100 and 0x200 mark function blocks and 0x400 and 0x800 the connector ends.
			/// Bits 16 to 23 hold a reserved level that CalculateCellWeight turns into a cost.
			/// </summary>
			Empty = 0,
			Up = 0x0001,
			Right = 0x0002,
			Down = 0x0004,
			Left = 0x0008,
			UpFollow = 0x0010,
			RightFollow = 0x0020,
			DownFollow = 0x0040,
			LeftFollow = 0x0080,
			FunctionBlockOK = 0x0100,
			FunctionBlockNOK = 0x0200,
			ConnectorStart = 0x0400, // lié au block de départ
			ConnectorEnd = 0x0800, // lié au block d'arrivée
			Reserved1 = 0x10000,
			Reserved2 = 0x20000,
			Reserved3 = 0x40000,
			Reserved4 = 0x80000,
			Reserved5 = 0x100000,
			Reserved6 = 0x200000,
			Reserved7 = 0x400000,
			Reserved8 = 0x800000,
		}

		/// <summary>
		/// Directions
		/// </summary>
		public enum Direction {
			/// <summary>
			/// The values match the four plain direction bits of CellState.
			/// </summary>
			None = 0,
			Up = 1,
			Right = 2,
			Down = 4,
			Left = 8,
		}

		/// <summary>
		/// Number of usable rows, set by the size constructor or by FromFile2.
		/// </summary>
		public int Height { get; private set; }

		public int Width { get; private set; }

		/// <summary>
		/// Marge horizontale du diagramme
		/// </summary>
		public float PageXMargin;

		/// <summary>
		/// Marge verticale du diagramme
		/// </summary>
		public float PageYMargin;

		/// <summary>
		/// Taille en point d'une case (carré)
		/// </summary>
		public float PageSquare;

		/// <summary>
		/// Indique si les cases d'un block doivent être protégées
		/// </summary>
		public bool CellProtectFunctionBlockBorders = true;

		/// <summary>
		/// Indique si la sortie d'un block doit être aussi protégée
		/// (cela fonctionne aussi pour les entrées
		/// </summary>
		public bool CellProtectFunctionBlockOutputToDiagramBorder = false;

		/// <summary>
		/// Indique si les cases occupées par le connecteur de départ et 
		/// d'arrivée doivent être protégées (contre une écriture par 
		/// un autre connecteur)
		/// </summary>
		public bool CellProtectConnectorArea = true;

		/// <summary>
		/// Malus en cas de virage
		/// </summary>
		public int MALUS_BEND = 75;

		/// <summary>
		/// Malus en cas de changement de direction dans une direction
		/// non souhaitée
		/// </summary>
		public int MALUS_WRONG_DIRECTION = 75;

		/// <summary>
		/// Malus en cas de virage dans une zone reservée
		/// </summary>
		public int MALUS_BEND_IN_RESERVED_ZONE = 100;

		/// <summary>
		/// Malus pour une case libre
		/// </summary>
		public int MALUS_EMPTY_SQUARE = 2;

		/// <summary>
		/// Malus pour une case contenant un connecteur ne se dirigeant
		/// pas dans la même direction
		/// </summary>
		public int MALUS_WIRE_NOT_FOLLOW = 100;

		/// <summary>
		/// Malus pour une case contenant un connecteur se dirigeant
		/// dans la même direction
		/// </summary>
		public int MALUS_WIRE_FOLLOW = 1;

		/// <summary>
		/// Malus factuel pour une case réservé
		/// </summary>
		public int MALUS_RESERVED_FACTOR = 1;

		/// <summary>
		/// Malus pour une case réservé
		/// </summary>
		public int MALUS_RESERVED_BASE = 40;

		#region AlgoDijkstra

		/// <summary>
		/// Keyed by x + y * Width. InitDijkstraPath replaces it, and until then it is null and
		/// GetPath returns an empty list.
		/// </summary>
		public Dictionary<int, DijkstraPoint> calcul;

		// Point de départ
		public int xdeb;
		/// <summary>
		/// Start and end are given as column (x) and row (y) in table cells.
		/// </summary>
		public int ydeb;

		// Point d'arrivée
		public int xfin; 
		/// <summary>
		/// The search succeeds when this cell is taken as a pivot.
		/// </summary>
		public int yfin;

		/// <summary>
		/// These are the heads of four doubly linked queues, one per arrival side. Each is sorted
		/// ascending by that side's Weight, and the links live in the side-specific fields of
		/// DijkstraPoint.
		/// </summary>
		private DijkstraPoint first_up;
		private DijkstraPoint first_down;
		private DijkstraPoint first_left;
		private DijkstraPoint first_right;

		// Case réservée, la valeur sert à régler le poids (poids de la case
		// = MALUS_RESERVED_BASE + (x / 65536) * MALUS_RESERVED_FACTOR )
		public int ReservedZone;

		/// <summary>
		/// Set by both constructors, and read by the cost functions and ChangeWeight methods.
		/// </summary>
		public int allDirFollow;
		public int allDirNotFollow;
		/// <summary>
		/// Indexed [row, column] throughout the search and file code.
		/// </summary>
		private int[,] diagramTable; // Données des blocks et connecteurs en mémoire (calcul d'itinéraire)
		/// <summary>
		/// Used for second cacl search of directional change
		/// </summary>
		private Direction oldDirection;
		
		#endregion
	}
}
