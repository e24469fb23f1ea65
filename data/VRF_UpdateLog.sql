-- The usage log's output counts (T_TotalizationUnit, read by 016's NewAutoUpdateLogHandler): one
-- output of the sample project on 2026/12/01: OutID 10 holds brand and project name, OutID 11 the
-- building number, OutID 100 one row a material (kind 1 outdoor, 2 indoor) by its model code.
INSERT INTO T_TotalizationUnit (OutDay, OutCnt, OutID, brand, Series, Material_kind, model_id, qty, proinfo, unit) VALUES ('2026/12/01', 1, 10, 0, '', 0, '', 0, 'Sample Project', '');
INSERT INTO T_TotalizationUnit (OutDay, OutCnt, OutID, brand, Series, Material_kind, model_id, qty, proinfo, unit) VALUES ('2026/12/01', 1, 11, 0, '', 0, '', 0, '1', '');
INSERT INTO T_TotalizationUnit (OutDay, OutCnt, OutID, brand, Series, Material_kind, model_id, qty, proinfo, unit) VALUES ('2026/12/01', 1, 100, 0, 'J', 1, '101', 1, '', '');
INSERT INTO T_TotalizationUnit (OutDay, OutCnt, OutID, brand, Series, Material_kind, model_id, qty, proinfo, unit) VALUES ('2026/12/01', 1, 100, 0, 'J', 2, '1101', 3, '', '');
