-- Two schools; Primary has standards III (terms 1-3, sections A and B of four students, in 2024
-- and 2023) and IV (section C of two students). Term 1 of III in 2024 runs 2024-06-01 to 2024-09-30.
insert into master_settings values ('Academic year', '2024,2025'), ('Institution Type', 'School');
insert into college (college_code, collname, affliatedby, address1, address2, address3, district, pincode, email, website) values
    (1, 'Green Valley School', 'CBSE', '12 Main Rd', 'Anna Nagar', '', 'Chennai', '600040', 'office@greenvalley.test', 'greenvalley.test'),
    (2, 'Hill Top School', 'State Board', '1 Hill St', '', '', 'Salem', '636001', 'office@hilltop.test', 'hilltop.test');
insert into course values (10, 1, 'Primary'), (20, 2, 'Secondary');
insert into department values (100, 10, 'III', 3), (101, 10, 'IV', 3), (200, 20, 'IX', 2);
insert into seminfo values (100, 2024, 1, '2024-06-01', '2024-09-30'), (100, 2024, 2, '2024-10-01', '2024-12-31'),
    (100, 2024, 3, '2025-01-02', '2025-04-30'), (100, 2023, 1, '2023-06-01', '2023-09-30'),
    (101, 2024, 1, '2024-06-01', '2024-09-30'), (101, 2024, 2, '2024-10-01', '2024-12-31');
insert into student (Roll_No, Reg_No, roll_admit, stud_name, college_code, degree_code, Batch_Year, Current_Semester, Sections, adm_date, dob, Blood_Grp, parent_name, mother, parent_addressP, Cityp, parentF_Mobile) values
    ('S01', 'G01', 'A01', 'Anitha', 1, 100, 2024, 2, 'A', '2024-06-01', '2016-02-03', 'O+', 'Kumar', 'Lakshmi', '5 Lake View', 'Chennai', '9000000001'),
    ('S02', 'G02', 'A02', 'Bala', 1, 100, 2024, 2, 'A', '2024-07-15', '2016-05-06', 'B+', 'Ravi', 'Meena', '7 Park St', 'Chennai', '9000000002'),
    ('S03', 'G03', 'A03', 'Charu', 1, 100, 2024, 1, 'A', '2024-06-01', '2016-08-09', 'A+', 'Mohan', 'Geetha', '', '', ''),
    ('S04', 'G04', 'A04', 'Dinesh', 1, 100, 2024, 1, 'A', '2024-06-01', '2016-01-10', 'A+', 'Raja', 'Rani', '', '', ''),
    ('S05', 'G05', 'A05', 'Ezhil', 1, 100, 2024, 1, 'B', '2024-06-01', '2016-03-11', 'O+', 'Siva', 'Uma', '', '', ''),
    ('S06', 'G06', 'A06', 'Farah', 1, 100, 2024, 1, 'B', '2024-06-01', '2016-04-12', 'O+', 'Imran', 'Ayesha', '', '', ''),
    ('S07', 'G07', 'A07', 'Gokul', 1, 100, 2024, 1, 'B', '2024-06-01', '2016-05-13', 'O+', 'Hari', 'Devi', '', '', ''),
    ('S08', 'G08', 'A08', 'Harini', 1, 100, 2024, 1, 'B', '2024-06-01', '2016-06-14', 'O+', 'Guru', 'Priya', '', '', ''),
    ('S09', 'G09', 'A09', 'Ilango', 1, 101, 2024, 1, 'C', '2024-06-01', '2015-07-15', 'B-', 'Kannan', 'Vani', '3 River Rd', 'Chennai', '9000000009'),
    ('S10', 'G10', 'A10', 'Janani', 1, 101, 2024, 1, 'C', '2024-06-01', '2015-08-16', 'AB+', 'Mani', 'Kala', '4 River Rd', 'Chennai', '9000000010'),
    ('P01', 'G11', 'A11', 'Kavin', 1, 100, 2023, 2, 'A', '2023-06-01', '2015-09-17', 'O+', 'Arul', 'Selvi', '', '', '');
insert into attendance values ('S01', '2024-06-03', 1), ('S01', '2024-06-04', 0.5), ('S01', '2024-07-01', 1), ('S01', '2024-10-02', 1),
    ('S02', '2024-06-03', 1), ('S02', '2024-07-16', 1), ('S02', '2024-07-17', 0),
    ('S09', '2024-06-03', 1), ('S09', '2024-06-04', 1), ('S09', '2024-06-05', 0), ('S09', '2024-06-06', 1),
    ('S10', '2024-06-03', 1), ('S10', '2024-06-04', 1), ('S10', '2024-06-05', 1), ('S10', '2024-06-06', 1);
insert into subject values (1, 'English', 100, 2024, 1), (2, 'Maths', 100, 2024, 1), (3, 'Science', 100, 2024, 1), (4, 'History', 100, 2024, 2),
    (5, 'Tamil', 101, 2024, 1), (6, 'Arithmetic', 101, 2024, 1);
insert into exam values (11, 1, 'Unit Test', '2024-06-10', 50), (12, 1, 'Term Exam', '2024-09-30', 100), (13, 1, 'Revision', '2024-10-05', 100),
    (21, 2, 'Unit Test', '2024-06-01', 50), (22, 2, 'Term Exam', '2024-09-20', 50), (31, 3, 'Term Exam', '2024-07-10', 100),
    (51, 5, 'Unit Test', '2024-06-20', 50), (52, 5, 'Term Exam', '2024-09-20', 100), (61, 6, 'Unit Test', '2024-06-21', 50), (62, 6, 'Term Exam', '2024-09-21', 100);
insert into mark values (11, 'S01', 45), (12, 'S01', 90), (13, 'S01', 10), (21, 'S01', 40), (22, 'S01', 45), (31, 'S01', 75),
    (11, 'S02', 20), (21, 'S02', 10), (22, 'S02', 10),
    (11, 'S03', 44), (12, 'S03', 90), (21, 'S03', 25), (22, 'S03', 50),
    (11, 'S05', 30), (12, 'S05', 60),
    (51, 'S09', 41), (52, 'S09', 87), (61, 'S09', 33), (62, 'S09', 66), (51, 'S10', 48), (52, 'S10', 92), (61, 'S10', 39), (62, 'S10', 71);
insert into grade values (0, 39.99, 'E'), (40, 59.99, 'D'), (60, 74.99, 'C'), (75, 89.99, 'B'), (90, 100, 'A');
