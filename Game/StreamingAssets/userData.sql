CREATE TABLE state (bgm_val INTEGER, se_val INTEGER, voice_val INTEGER, play_count INTEGER, start_count INTEGER);
CREATE TABLE score (now_score INTEGER, best_score INTEGER, total_score INTEGER, map_lv INTEGER, comp_flg INTEGER, max_combo INTEGER, fever_count INTEGER);
