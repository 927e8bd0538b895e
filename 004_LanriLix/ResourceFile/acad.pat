; Default hatch patterns of the drawing library, read by HatchPatternFileReader when no other file is given.
; A pattern: "*NAME, description", then one line for each family of lines:
; angle, x-origin, y-origin, delta-x, delta-y [, dash, gap (negative), ...]
*ANSI31, Diagonal lines at 45 degrees
45, 0,0, 0,3.175
*LINE, Horizontal lines
0, 0,0, 0,3.175
*NET, Horizontal and vertical grid
0, 0,0, 0,3.175
90, 0,0, 0,3.175
*DASH, Dashed horizontal lines
0, 0,0, 3.175,3.175, 3.175,-3.175
