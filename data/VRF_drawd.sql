-- The layout check's rules of the V2 heat pump systems (M_DRW_Limit, group 1; message "Heat pump V2" of outdoor type 11):
-- category 1 piping, 2 transmission wiring, 3 power wiring; CheckMethod picks the check, Limit its limit (-1 none; m).
INSERT INTO M_DRW_Limit (Series, Type, HrFlag, V3Flag, GroupNo, CheckCategory, CheckKind, CheckNo, CheckMethod, [Limit], CheckItem) VALUES
('V2', 'Heat ', 0, 0, 1, 1, 1, 1, 1110, -1, 'Connect correctly'),
('V2', 'Heat ', 0, 0, 1, 1, 1, 2, 1120, -1, 'Input all pipe lengths'),
('V2', 'Heat ', 0, 0, 1, 1, 2, 1, 1200, 300, 'Total piping length'),
('V2', 'Heat ', 0, 0, 1, 1, 2, 2, 1210, 165, 'Longest piping length from the outdoor unit'),
('V2', 'Heat ', 0, 0, 1, 2, 1, 1, 2110, -1, 'Connect correctly'),
('V2', 'Heat ', 0, 0, 1, 2, 1, 3, 2122, -1, 'Number of remote controllers'),
('V2', 'Heat ', 0, 0, 1, 2, 1, 4, 2123, -1, 'Number of wiring segments'),
('V2', 'Heat ', 0, 0, 1, 2, 2, 1, 2200, 1000, 'Total wiring length of transmission'),
('V2', 'Heat ', 0, 0, 1, 3, 1, 1, 3110, -1, 'Connect correctly');
